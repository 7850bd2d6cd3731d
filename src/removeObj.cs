/*
 * Destroys its own GameObject whenever its parameterless Remove method is invoked.
 */
using UnityEngine;
public class removeObj : MonoBehaviour {
    void Remove()
    {
        Destroy(gameObject);
    }
}
