/*
 * Jitters the local position by up to shakeAmount on x and y each frame for shakeTime seconds,
 * then restores the rest position recorded in Awake, which also fills the static Instance.
 */
using System.Collections;
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
    public static ShakeCamera Instance;

    public float shakeTime = 0.2f;
    public float shakeAmount = 0.1f;

    Vector3 restPosition;

    void Awake()
    {
        Instance = this;
        restPosition = transform.localPosition;
    }

    public void DoShake()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        for (float t = 0; t < shakeTime; t += Time.deltaTime)
        {
            transform.localPosition = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
            yield return null;
        }
        transform.localPosition = restPosition;
    }
}
