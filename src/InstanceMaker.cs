/*
 * Hands out one shared T per type, built by the nested class's static initializer when Instance is
 * first read.
 */
using UnityEngine;

public class InstanceMaker<T> where T : new()
{
    public static T Instance {
      get {
          return Maker.instance;
      }          
    }

    private class Maker {

        static internal readonly T instance = new T();
    }
}
