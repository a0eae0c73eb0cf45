/*
 * Overwrites the kingdom name or the leader of the nation at index nation in the shared data with
 * the matching input field's text.
 */
using UnityEngine;
using TMPro;

public class NationEditor : MonoBehaviour
{
    public float maxPower;
    public float normalPower;
    public int nation;
    public TMP_InputField nameInput;
    public TMP_InputField leaderInput;
    public KingdomBorderData data;

    public void editNationNameButton()
    {
        data.kingdoms[nation] = nameInput.text;
    }

    public void editLeaderButton()
    {
        data.leaders[nation] = leaderInput.text;
    }
}
