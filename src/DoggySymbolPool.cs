/*
 * Serializable Pool of DoggySymbol, so its prototype can be assigned in the inspector.
 */
using System;

[Serializable]
public class DoggySymbolPool : Pool<DoggySymbol>
{
}
