using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
public class TeamTest : MonoBehaviour {

    public TeamTest()
    {

    }
	// Use this for initialization
	void Start ()
    {
	
	}

    void RequestBattle()
    {
        Zalvevex.CSEnterTeamFight fight = new Zalvevex.CSEnterTeamFight();
        fight.TeamId = "1";
        GameEntry.Network.Send("battle.enter.team.fight", fight);
    }

	// Update is called once per frame
	void Update () {
	    
        // GetKey is true on every frame the key is held, so each such frame sends a request for
        // team "1".
        if(Input.GetKey("k"))
        {
            RequestBattle();
        }
	}
}
}
