using UnityEngine;

/// <summary>
/// The game centre service's holder; gameControl only declares a field of this type.
/// </summary>
public class GameCenterSingleton : MonoBehaviour
{
}
