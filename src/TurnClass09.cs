/*
 * Holds one player's object and its two turn flags.
 */
using UnityEngine;

[System.Serializable]
public class TurnClass09
{
    public GameObject playerGameObject;
    public bool isTurn = false;
    public bool wasTurnPrev = false;
}
