using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Two parallel lists, so an index in kingdoms is meant to match the same index in borders.
/// </summary>
public class KingdomBorderData : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
}
