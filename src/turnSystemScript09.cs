using System.Collections.Generic;
using UnityEngine;

public class turnSystemScript09 : MonoBehaviour
{
    public List<TurnClass09> playersGroup;

    // Update is called once per frame
    void Update()
    {
        foreach (TurnClass09 t in playersGroup)
        {
            if (t.isTurn)
                return;
        }
        TurnClass09 next = playersGroup.Find(t => !t.wasTurnPrev);
        if (next == null)
        {
            //All four have had their turn: the round starts again with Player1
            foreach (TurnClass09 t in playersGroup)
                t.wasTurnPrev = false;
            next = playersGroup[0];
        }
        next.isTurn = true;
        //Player1 gets the dice on his own turn only
        GlobalValue.PlayerDice = next == playersGroup[0];
    }
}
