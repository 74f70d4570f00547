using UnityEngine;

/// <summary>
/// Marks a map's item in the list; ServerInfo finds it above itself. It holds nothing.
/// </summary>
public class ButtonImage : MonoBehaviour
{
}
