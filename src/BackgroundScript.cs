/*
 * Keeps two background objects leapfrogging along x so they stay with the rider, and on some
 * tracks makes them follow the rider's height. Awake looks up the lap time manager. Start reads
 * the rider transforms from it and loads first and second. Update then runs each frame unless the
 * game is paused. Each time the rider crosses a step of dist, the object in first moves one dist
 * past (or behind) second, and the two references swap roles. While the race runs,
 * IncBackgroundSpeed slides both objects left in proportion to speed, and totalInc moves the
 * crossing thresholds by the same amount.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundScript : FirstScript
{

    /// <summary>
    /// Filled in Awake by a name lookup; Start reads the rider transforms from it, so Awake must
    /// run before Start.
    /// </summary>
    public LapTimeManagerScript lapTimeManager;

	Transform biker;
	Transform bikerRagdoll;
	/// <summary>
	/// Gap between the two objects along x and the length of one scroll step; counter times dist,
	/// minus totalInc, is the next forward threshold.
	/// </summary>
	public float dist;
	public GameObject b1;
	public GameObject b2;
	/// <summary>
	/// Counts crossed steps and starts at 1 in Start, so with dist 100 and no drift the first swap
	/// comes when the rider reaches x 100.
	/// </summary>
	public float counter;

	GameObject first;
	GameObject second;
	GameObject prevFirst;
	GameObject prevSecond;
	public GameObject helper1;
	public GameObject helper2;

	/// <summary>
	/// Sum of every leftward slide from IncBackgroundSpeed; thresholds subtract it because the
	/// objects have drifted back by that much.
	/// </summary>
	float totalInc;
	float inc;
	/// <summary>
	/// Slide per frame when the bike is at top speed.
	/// </summary>
	float minInc = 0.25f;
	
	public override void Awake()
	{
        base.Awake();
		
		lapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript)); 
	}

	// Use this for initialization
	public virtual void Start () 
	{
		biker = lapTimeManager.riderPositions.bikerPosGOCurr.transform;
		bikerRagdoll = lapTimeManager.carScript.bikerRagdoll.transform;
		first = b1;
		second = b2;
		counter=1;
		// Only the track 7 branch in Update moves the helpers, so they are looked up only for that
		// track.
		if(chosenTrackInd == 7)
		{
			helper1 = GameObject.Find("Background/helper1").gameObject;
			helper2 = GameObject.Find("Background/helper2").gameObject;
		}
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		// Paused frames neither scroll nor swap, so counter and totalInc hold still.
		if(lapTimeManager.touchManager2.paused)
			return;
		float yAdd;
		// Track 7 lifts by 5, but only until the player finishes. Tracks 9 to 13 lift by 5, 6, 3,
		// 0 and 0 until playerHitRoad is set. Other tracks keep their height.
		if(chosenTrackInd == 7 && !lapTimeManager.raceFinishedForPlayer)
        {
        	yAdd = 5;

        	float firstYPos = biker.position.y+yAdd;
       		Vector3 firstPos = first.transform.position;
        	firstPos.y = firstYPos;
        	first.transform.position = firstPos;

	       	float secondYPos = biker.position.y+yAdd;
        	Vector3 secondPos = second.transform.position;
        	secondPos.y = secondYPos;
        	second.transform.position = secondPos;

        	float helper1Ypos = biker.position.y+yAdd;
        	Vector3 helper1Pos = helper1.transform.position;
        	helper1Pos.y = helper1Ypos;
        	helper1.transform.position = helper1Pos;

			float helper2Ypos = biker.position.y+yAdd;
        	Vector3 helper2Pos = helper2.transform.position;
        	helper2Pos.y = helper2Ypos;
        	helper2.transform.position = helper2Pos;
        }

		if(chosenTrackInd == 9)
		{
			if(!lapTimeManager.playerHitRoad)
			{
				yAdd = 5;

		       	float firstYPos = biker.position.y+yAdd;
		        Vector3 firstPos = first.transform.position;
		        firstPos.y = firstYPos;
		        first.transform.position = firstPos;

		       	float secondYPos = biker.position.y+yAdd;
		        Vector3 secondPos = second.transform.position;
		        secondPos.y = secondYPos;
		        second.transform.position = secondPos;
	    	}
		}
		else if(chosenTrackInd == 10)
		{
			if(!lapTimeManager.playerHitRoad)
			{
				yAdd = 6;

		       	float firstYPos = biker.position.y+yAdd;
		        Vector3 firstPos = first.transform.position;
		        firstPos.y = firstYPos;
		        first.transform.position = firstPos;

		       	float secondYPos = biker.position.y+yAdd;
		        Vector3 secondPos = second.transform.position;
		        secondPos.y = secondYPos;
		        second.transform.position = secondPos;
			}
		}
		else if(chosenTrackInd == 11)
		{
			if(!lapTimeManager.playerHitRoad)
			{
				yAdd = 3;

		       	float firstYPos = biker.position.y+yAdd;
		        Vector3 firstPos = first.transform.position;
		        firstPos.y = firstYPos;
		        first.transform.position = firstPos;

		       	float secondYPos = biker.position.y+yAdd;
		        Vector3 secondPos = second.transform.position;
		        secondPos.y = secondYPos;
		        second.transform.position = secondPos;
			}
		}
		else if(chosenTrackInd == 12)
		{
			if(!lapTimeManager.playerHitRoad)
			{
				yAdd = 0;

		       	float firstYPos = biker.position.y+yAdd;
		        Vector3 firstPos = first.transform.position;
		        firstPos.y = firstYPos;
		        first.transform.position = firstPos;

		       	float secondYPos = biker.position.y+yAdd;
		        Vector3 secondPos = second.transform.position;
		        secondPos.y = secondYPos;
		        second.transform.position = secondPos;
			}
		}
		else if(chosenTrackInd == 13)
		{
			if(!lapTimeManager.playerHitRoad)
			{
				yAdd = 0;

		       	float firstYPos = biker.position.y+yAdd;
		        Vector3 firstPos = first.transform.position;
		        firstPos.y = firstYPos;
		        first.transform.position = firstPos;

		       	float secondYPos = biker.position.y+yAdd;
		        Vector3 secondPos = second.transform.position;
		        secondPos.y = secondYPos;
		        second.transform.position = secondPos;
			}
		}


		// During the race the live rider drives the swaps. With dist 100 and counter 2, a forward
		// swap waits for x 200 and a backward one for x below 100.
		if(!lapTimeManager.raceFinishedForPlayer){
			if(biker.position.x  >= dist*counter-totalInc)
			{
				counter+=1;
				// Both references are saved first because first is overwritten from these copies.
				// First is then placed dist ahead of second and becomes the new second.
				prevFirst = first;
				prevSecond = second;
				Vector3 firstPos = first.transform.position;
				firstPos.x = second.transform.position.x + dist;
				first.transform.position = firstPos;
				first = prevSecond;
				second = prevFirst;
			}
			else if(biker.position.x < dist*(counter-1)-totalInc)
			{
				// Mirror of the forward case: counter drops, and first is placed dist behind
				// second before the roles swap.
				counter-=1;
				prevFirst = first;
				prevSecond = second;
				Vector3 firstPos = first.transform.position;
				firstPos.x = second.transform.position.x - dist;
				first.transform.position = firstPos;
				first = prevSecond;
				second = prevFirst;
			}
			// Called only while the race runs, so totalInc stops growing once the player finishes.
			IncBackgroundSpeed();
		}
		else if(lapTimeManager.raceFinishedForPlayer)
		{
            // After the finish, nothing moves once the player has hit the road. Before that, only
            // forward swaps happen, following whichever of rider or ragdoll is active in the
            // hierarchy.
            if (lapTimeManager.playerHitRoad)
               return;
			if(!lapTimeManager.playerHitRoad)
			{
				if (biker.gameObject.activeInHierarchy)
				{
					if(biker.position.x  >= dist*counter-totalInc)
					{
						counter+=1;
						prevFirst = first;
						prevSecond = second;
						Vector3 firstPos = first.transform.position;
						firstPos.x = second.transform.position.x + dist;
						first.transform.position = firstPos;
						first = prevSecond;
						second = prevFirst;
					}
				}
				else if (bikerRagdoll.gameObject.activeInHierarchy)
				{
					if(bikerRagdoll.position.x  >= dist*counter-totalInc)
					{
						counter+=1;
						prevFirst = first;
						prevSecond = second;
						Vector3 firstPos = first.transform.position;
						firstPos.x = second.transform.position.x + dist;
						first.transform.position = firstPos;
						first = prevSecond;
						second = prevFirst;
					}
				}
			}
		}
	}


	public virtual void IncBackgroundSpeed()
	{
		// With minInc 0.25, a velocity of 30 and a top speed of 60 give inc 0.125, applied to both
		// objects and added to totalInc.
		inc = minInc*(lapTimeManager.carScript.velocityMagnitude/lapTimeManager.carScript.topSpeed);
		totalInc += inc;
		first.transform.position = new Vector3(first.transform.position.x - inc, first.transform.position.y, first.transform.position.z);
		second.transform.position = new Vector3(second.transform.position.x - inc, second.transform.position.y, second.transform.position.z);
	}
}
