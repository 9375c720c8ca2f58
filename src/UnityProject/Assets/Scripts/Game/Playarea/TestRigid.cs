/*
 * Logs this object's rigidbody velocity every physics step. It needs a Rigidbody on the same
 * object.
 */
using UnityEngine;

public class TestRigid : MonoBehaviour
{
    void FixedUpdate () 
    {
        DebugUtility.Debug.Log( rigidbody.velocity.ToString() );
    }
}
