/*
 * A Unity component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class ClientChangeCipherHandler : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }
}
