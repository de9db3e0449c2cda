/*
 * Holds a player's configured position, hand and attributes, and derives stamina from endurance
 * when Start runs. Power and speed have balancing formulas, with speed scaled down in stamina
 * bands.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {

	//variables de escritura unity
	[SerializeField]
	public PLAYER_POSITION position;
	[SerializeField]
	public HAND hand;
	[SerializeField]
	public COMPANY company;
	//variables para determinar efectivdad de golpes y movilidad
	[SerializeField]
	public int skill;
	[SerializeField]
	public int speed; 
	[SerializeField]
	public int endurance;
	[SerializeField]
	public int power;

	//variables de balance
	private const float POWER_BANLANCE_RATIO = 0.2f;
	private const float POWER_BANLANCE_RANGE_SCALE = 2f;
	private const float STAMINA_BANLANCE_RATIO = 0.1f;
	private const float STAMINA_BANLANCE_RANGE_SCALE = 60f;
	private const float STAMINA_BANLANCE_RANGE_MIN = 70f;

	/// <summary>
	/// The public setter lets other components change stamina after Start.
	/// </summary>
	public float Stamina {
		get {
			return stamina;    
		}
		set {
			stamina = value;
		}
	}

	private float stamina;

	// Use this for initialization
	void Start () {
		calculatebaseStamina ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void calculatebaseStamina(){
		// Endurance 5 gives 5·0.1·60 + 70 = 100; endurance 0 gives 70.
		float linearTransform = endurance * STAMINA_BANLANCE_RATIO * STAMINA_BANLANCE_RANGE_SCALE;
		stamina = linearTransform + STAMINA_BANLANCE_RANGE_MIN;
	}

	private float GetBalancedPower () {
		// Power 10 gives 0 and power 15 gives 1.
		return power * POWER_BANLANCE_RATIO - POWER_BANLANCE_RANGE_SCALE;
	}

	private float GetBalancedSpeed () {
		// The multiplier steps from 1.0 above 85 down to 0.5 at 25 or below; speed 5 with stamina
		// 60 gives 4.
		if (stamina > 85f) {
			return speed;	
		} else if (stamina > STAMINA_BANLANCE_RANGE_MIN && stamina <= 85f) {
			return speed * 0.9f; 
		} else if (stamina > 55f && stamina <= STAMINA_BANLANCE_RANGE_MIN) {
			return speed * 0.8f; 
		} else if (stamina > 40f && stamina <= 55f) {
			return speed * 0.7f; 
		} else if (stamina > 25f && stamina <= 40f) {
			return speed * 0.6f; 
		}
		return speed * 0.5f; 
	}

}
