/*
 * Marks a zone that ends the mission while an object on the "Aircraft" layer stays inside it,
 * unless the aircraft is destroyed or TGGameManager reports the mission already finished. Airport
 * zones show a completion dialog once and finish after 15 seconds; other zones finish at once.
 */
using System.Collections;
using UnityEngine;

public class FinishMissionCollider : MonoBehaviour {
    [HideInInspector]
    public bool airport = false;

    [HideInInspector]
    public TGGameManager gameManager;

    private int aircraftLayer;

    private TGDestroyAircraft destroyAircraft;

    private bool sendedMissionCompleteMessage;

	// Use this for initialization
	void Start () {
		// Hides any renderer so the zone is not drawn.
		if(GetComponent<Renderer>() != null){
			GetComponent<Renderer>().enabled = false;
		}

		aircraftLayer = LayerMask.NameToLayer("Aircraft");
		gameManager = FindObjectOfType<TGGameManager>();
		destroyAircraft = FindObjectOfType<TGDestroyAircraft>();
	}

    IEnumerator finishAfterSomeTime()
    {
        // The coroutine runs up to its first yield inside StartCoroutine, so this flag makes
        // CanFinishMission false at once. Later OnTriggerStay calls during the 15-second wait
        // therefore start no more coroutines.
        gameManager.airplaneFinishedTheMission = true;

        if (sendedMissionCompleteMessage == false)
        {
            sendedMissionCompleteMessage = true;
            HUDATC hudAtc = FindObjectOfType<HUDATC>();
            if (hudAtc != null)
            {
                hudAtc.setDialogMissionComplete(1000, "Congratulations!", "Mission completed");
            }
        }

        yield return new WaitForSeconds(15f);
        gameManager.FinishMission(true, true);
    }
	
	void OnTriggerStay(Collider other)
	{
        // A reset replaces the aircraft's TGDestroyAircraft, so the one found at Start may be gone.
        if (destroyAircraft == null) { destroyAircraft = FindObjectOfType<TGDestroyAircraft>(); }
        if (destroyAircraft.isDestroyed)
        {
            return;
        }
        if (airport)
        {
            if (gameManager.CanFinishMission() && other.gameObject.layer == aircraftLayer)
            {
                StartCoroutine(finishAfterSomeTime());
            }
        }
        else
        {
            if (gameManager.CanFinishMission() && other.gameObject.layer == aircraftLayer)
            {
                gameManager.FinishMission(true, true);
            }
        }

    }
}
