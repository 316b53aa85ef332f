using UnityEngine;

/// <summary>
/// The objectives panel that MissionAI holds in the inspector.
/// </summary>
public class MissionUI : MonoBehaviour
{
}
