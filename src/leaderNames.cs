using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
    public List<string> leaderName;
    public leaderNames()
    {
        List<string> leaderNames = new List<string>();
        leaderNames.Add("Aldric Thornby");
        leaderNames.Add("Edwin the Pilot");
        leaderNames.Add("Osric Halloway");
        leaderNames.Add("Gerald Ashcombe");
        leaderNames.Add("Aldric Merriwether Jr");
        leaderNames.Add("Corwin Thornby");
        leaderNames.Add("Dorian Pell");
        leaderNames.Add("OrrinPilot");
        leaderNames.Add("Aldric Merriwether III");
        leaderNames.Add("Osric Brenley");
        leaderNames.Add("Derpy Derp");
        leaderNames.Add("Wat "); 
        leaderName = leaderNames;
    }
}
