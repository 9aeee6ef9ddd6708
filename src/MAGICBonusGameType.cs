using System;

/// <summary>

/// Protocol Message implementation of MAGICBonusGameType
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusGameType
{

    /// <summary>
    /// The values of MAGICBounsResult.bonusType. These are assignable static fields, not constants.
    /// </summary>
    public static int bonusA = 1;
    public static int bonusB = 2;
    public static int bonusC = 3;
    public static int bonusD = 4;

    public MAGICBonusGameType() { }

}
