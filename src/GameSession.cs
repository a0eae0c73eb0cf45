/*
 * Holds loaded save data across scene loads, since static fields outlive scenes.
 */
using UnityEngine;

public class GameSession : MonoBehaviour
{
    public static GameSaveData loadedGameData;
}
