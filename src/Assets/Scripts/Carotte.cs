/*
 * Controls one carrot pickup. After a random spawn impulse it slows to rest, and it can be
 * collected by click, hover or an automatic timer. Collection plays the coin sound and, at 0.2 s,
 * bumps the counter animation. At 0.3 s delete credits valeur to BunnyKiller unless pickUp cleared
 * majDescription, then deactivates the object. A floating "+value" text is shown by reusing an
 * inactive entry of BunnyKiller.poolCarrotsTexts, or by creating one in the first empty slot.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Carotte : MonoBehaviour
{

	/// <summary>
	/// Set once collection starts, so the carrot cannot be collected twice and switches from
	/// drifting to flying toward the logo.
	/// </summary>
	bool pickedUp;

	float startTime;
	float journeyLength;

	public float speed = 1.0f;
	public Transform startMarker;
	public Transform endMarker;

	/// <summary>
	/// Amount credited through addCarottes and shown in the floating "+" text.
	/// </summary>
	public double valeur;
	public int enemyNumber;

	public bool majDescription; // prend en compte, ou non, la valeur de la carotte dans la description

	/// <summary>
	/// True only for collection through the timed path (ramasser), which skips the screen-touch
	/// count, the counter animation and the floating text.
	/// </summary>
	bool isProg;

	BunnyKiller main;

	public bool isNotAffectedByMaladie;




	public void Start()
	{
		pickedUp = false;
		majDescription = true;
		main = GameObject.Find("BunnyKiller").GetComponent<BunnyKiller>();
		// startMarker is the carrot's own transform, so the Lerp in Update always starts from the
		// current position.
		startMarker = this.transform;
		endMarker = GameObject.Find("carotteLogo").transform;

		// Keep a note of the time the movement started.
		startTime = Time.time;

		
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
		// Random spawn impulse, with x in [-5, 5] and y in [-6, 4.5], which Update then damps.
		this.GetComponent<Rigidbody2D>().velocity = new Vector3(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-6f, 4.5f), 0f);

		if (main.pourcentMaladie > 0)
        {
			if (!isNotAffectedByMaladie)
			{
				if (!main.isGourmet)
				{
					// The darker colour shows disease: each channel drops by 0.6 times
					// pourcentMaladie/100. Gourmet mode and carrots flagged as unaffected stay
					// untinted.
					GetComponent<SpriteRenderer>().color = new Color(1f - 0.6f * (main.pourcentMaladie / 100), 1f - 0.6f * (main.pourcentMaladie / 100), 1f - 0.6f * (main.pourcentMaladie / 100));
				}
				else
				{
					GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
				}
			}
			else
			{
				GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
			}
		}
    }


	void Update()
	{
		if (pickedUp)
		{
			// Because the start point moves with the carrot, each frame covers this fixed share of
			// the gap that remains. With journeyLength 6 it moves 0.2 of the way per frame and
			// slows as it nears the logo.
			float fracJourney = journeyLength / 30;

			// Set our position as a fraction of the distance between the markers.
			transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
		}
		else
		{
			// Removes velocity × deltaTime / 0.5 each frame, a decay of about 2 per second. At
			// deltaTime 0.02, 4% of the speed is lost per frame.
			float decX = GetComponent<Rigidbody2D>().velocity.x / 0.5f * Time.deltaTime;
			float decY = GetComponent<Rigidbody2D>().velocity.y / 0.5f * Time.deltaTime;
			GetComponent<Rigidbody2D>().velocity -= new Vector2(decX, decY);
		}



	}





	void OnMouseDown()
	{

		if (!isProg)
		{
			// Only real touches are forwarded to toucherEcran, and timed pickups skip it.
			main.toucherEcran();
		}

		if (!pickedUp && !main.isMenuOpen)
		{
			pickedUp = true;
			AudioSource audio = GameObject.Find("CoinSound").GetComponent<AudioSource>();
			if (!main.isSoundMuted)
			{
				audio.PlayOneShot(audio.clip, 1F);
			}

			Invoke("addCarotte", 0.2f);
			Invoke("delete", 0.3f);

			if (!isProg)
			{
				// poolNb ends as the index of the first null slot, or the last index if none is
				// empty. With [active, active, null], it ends at 2 and a new text is created in
				// slot 2.
				bool isAssigned = false;
				int poolNb = -1;
				foreach (GameObject poolText in main.poolCarrotsTexts)
				{
					if (poolText && !poolText.active)
					{
						poolText.active = true;
						poolText.GetComponentInChildren<Text>().text = "+" + main.convertDouble(valeur, 1);
						poolText.transform.localPosition = this.transform.localPosition;
						poolText.GetComponentInChildren<DamageText>().progDelete();
						isAssigned = true;
						break;
					}
					poolNb++;
					if (!poolText)
					{
						break;
					}
				}

				if (!isAssigned && !main.poolCarrotsTexts[poolNb])
				{
					main.poolCarrotsTexts[poolNb] = Instantiate(Resources.Load("CarotsAddText", typeof(GameObject))) as GameObject;
					main.poolCarrotsTexts[poolNb].transform.SetParent(GameObject.Find("CarrotsAddTexts").transform);
					main.poolCarrotsTexts[poolNb].GetComponentInChildren<Text>().text = "+" + main.convertDouble(valeur, 1);
					main.poolCarrotsTexts[poolNb].transform.localPosition = this.transform.localPosition;
					main.poolCarrotsTexts[poolNb].GetComponentInChildren<DamageText>().progDelete();
				}
			}

		}
	}

	/// <summary>
	/// Hovering collects the same way as clicking, but it does not call toucherEcran and always
	/// shows the floating text.
	/// </summary>
	void OnMouseOver()
	{
		if (!pickedUp && !main.isMenuOpen)
		{
			pickedUp = true;
			AudioSource audio = GameObject.Find("CoinSound").GetComponent<AudioSource>();
			if (!main.isSoundMuted)
			{
				audio.PlayOneShot(audio.clip, 1F);
			}

			Invoke("addCarotte", 0.2f);
			Invoke("delete", 0.3f);

				bool isAssigned = false;
				int poolNb = -1;
				foreach (GameObject poolText in main.poolCarrotsTexts)
				{
					if (poolText && !poolText.active)
					{
						poolText.active = true;
						poolText.GetComponentInChildren<Text>().text = "+" + main.convertDouble(valeur, 1);
						poolText.transform.localPosition = this.transform.localPosition;
						poolText.GetComponentInChildren<DamageText>().progDelete();
						isAssigned = true;
						break;
					}
					poolNb++;
					if (!poolText)
					{
						break;
					}
				}

				if (!isAssigned && !main.poolCarrotsTexts[poolNb])
				{
					main.poolCarrotsTexts[poolNb] = Instantiate(Resources.Load("CarotsAddText", typeof(GameObject))) as GameObject;
					main.poolCarrotsTexts[poolNb].transform.SetParent(GameObject.Find("CarrotsAddTexts").transform);
					main.poolCarrotsTexts[poolNb].GetComponentInChildren<Text>().text = "+" + main.convertDouble(valeur, 1);
					main.poolCarrotsTexts[poolNb].transform.localPosition = this.transform.localPosition;
					main.poolCarrotsTexts[poolNb].GetComponentInChildren<DamageText>().progDelete();
				}
		}
	}

	void addCarotte()
	{
		if (!isProg)
		{
			GameObject.Find("CarotteNombre").GetComponent<Animator>().SetTrigger("Up");
		}
	}
	void delete()
	{
		if (majDescription)
		{
			// Credit happens here, after the 0.3 s delay, rather than at click time.
			main.addCarottes(valeur);
		}

		// The carrot is deactivated rather than destroyed.
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Collects the carrot with majDescription cleared, so delete removes it without crediting
	/// valeur. The sound plays only when isProg is set.
	/// </summary>
	public void pickUp()
	{
		majDescription = false;
		
		if (isProg)
		{
			AudioSource audio = GameObject.Find("CoinSound").GetComponent<AudioSource>();
			if (!main.isSoundMuted)
			{
				audio.PlayOneShot(audio.clip, 1F);
			}
		}
		Invoke("delete", 0.3f);

		pickedUp = true;

	}


	public void progRamassage()
    {
		// ramasser runs after one second, setting isProg before reusing the click path.
		Invoke("ramasser", 1);
    }

	void ramasser()
    {
		isProg = true;
		OnMouseDown();
    }
}
