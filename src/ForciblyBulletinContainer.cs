/*
 * Wraps a public list of ForciblyBulletinInfo, which stays null until a caller assigns it.
 */
using System.Collections.Generic;

public class ForciblyBulletinContainer
{
    public List<ForciblyBulletinInfo> list;

    private static long serialVersionUID = -6348952339019896058L;
}
