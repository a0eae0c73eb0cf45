using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Three parallel lists, so an index in kingdoms is meant to match the same index in borders and leaders.
/// </summary>
public class KingdomBorderData : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
    public List<string> leaders;
}
