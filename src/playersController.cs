using UnityEngine;

/// <summary>
/// Sits on the gameControl object; gameControl keeps a reference to it.
/// </summary>
public class playersController : MonoBehaviour
{
}
