using UnityEngine;

public class GearsGameObject : Gears<GameObject>
{
    /// <summary>
    /// Shows only the chosen object.
    /// </summary>
    public override void OnChange(GameObject t)
    {
        foreach (GameObject go in array)
        {
            if (go != null)
                go.SetActive(go == t);
        }
    }
}
