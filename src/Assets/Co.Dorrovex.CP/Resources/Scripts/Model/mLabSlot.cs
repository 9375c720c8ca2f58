/*
 * Declares an empty class with no fields, methods or constructors.
 */
using UnityEngine;

public class mLabSlot{
}
