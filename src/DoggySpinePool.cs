/*
 * Serializable Pool of DoggySpine, so its prototype can be assigned in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class DoggySpinePool : Pool<DoggySpine>
{

}
