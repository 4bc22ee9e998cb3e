/*
 * Removes its game object once the attached particle system has no live particles left.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour
{
	private ParticleSystem ps;
    public void Start()
    {
		ps = GetComponent<ParticleSystem> ();
    }

    public void Update()
    {
		if (ps)
		{
			if (!ps.IsAlive ())
			{
				Destroy (gameObject);
			}
		}
    }

}
