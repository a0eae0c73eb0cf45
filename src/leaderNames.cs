/*
 * Holds a fixed set of leader names in a public list. The constructor fills it, so each instance
 * starts with the same twelve entries in the order they are added.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
    public List<string> leaderName;
    public leaderNames()
    {
        // Each instance gets its own list.
        leaderName = new List<string>();
        leaderName.Add("Aldric Thornby");
        leaderName.Add("Edwin the Pilot");
        leaderName.Add("Osric Halloway");
        leaderName.Add("Gerald Ashcombe");
        leaderName.Add("Aldric Merriwether Jr");
        leaderName.Add("Corwin Thornby");
        leaderName.Add("Dorian Pell");
        leaderName.Add("OrrinPilot");
        leaderName.Add("Aldric Merriwether III");
        leaderName.Add("Osric Brenley");
        leaderName.Add("Derpy Derp");
        leaderName.Add("Wat "); 
    }
}
