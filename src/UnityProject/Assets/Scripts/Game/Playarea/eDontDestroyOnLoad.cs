/*
 * Keeps its GameObject alive across scene loads from the moment it wakes.
 */
using UnityEngine;

public class eDontDestroyOnLoad : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
