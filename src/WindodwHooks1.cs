/*
 * An empty MonoBehaviour that adds no behavior to the object it is attached to.
 */
using UnityEngine;
using System.Security.Principal;

public class WindodwHooks1 : MonoBehaviour {
}
