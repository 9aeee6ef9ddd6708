/*
 * Serializable subclass of AutoPlayData that adds no members.
 */
using System;

[Serializable]
public class SGAutoPlayData : AutoPlayData
{
}
