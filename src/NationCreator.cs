/*
 * Appends a nation to the shared data as one entry in each of three lists: the typed name, a
 * random opaque color and a random leader name.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class NationCreator : MonoBehaviour
{
    public List<Card> allCards;
    public TMP_InputField nameInput;
    public KingdomBorderData data;
    public leaderNames names;

    public void NewNation()
    {
        data.kingdoms.Add(nameInput.text);
        data.borders.Add(new Color(Random.value, Random.value, Random.value, 1f));
        data.leaders.Add(names.leaderName[Random.Range(0, names.leaderName.Count)]);
    }
}
