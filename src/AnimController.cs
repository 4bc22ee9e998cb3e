/*
 * Passes jump and stomp flags and a vertical speed to the parameters of the same names on one
 * serialized Animator.
 */
using UnityEngine;

public class AnimController : MonoBehaviour
{
    [SerializeField] Animator playerAnim;

    public void JumpAnim(bool _jump)
    {
        playerAnim.SetBool("Jump", _jump);
    }

    public void StompAnim(bool _stomp)
    {
        playerAnim.SetBool("Stomp", _stomp);
    }

    public void SetVerticalSpeed(float _verticalSpeed)
    {
        playerAnim.SetFloat("VerticalSpeed", _verticalSpeed);
    }
}
