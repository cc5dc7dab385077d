/*
 * Trigger contacts set a shared static flag that the player's jump check reads.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour
{
    public static bool isGrounded;
    void OnTriggerEnter2D(Collider2D collision)
    {
        isGrounded = true;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        isGrounded = false;
    }

}
