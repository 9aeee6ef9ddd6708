using UnityEngine;

/// <summary>
/// Test hook of the LNSN slot machine; nothing calls into it.
/// </summary>
public class LNSNServerTest : MonoBehaviour
{
}
