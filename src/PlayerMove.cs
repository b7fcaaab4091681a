using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the sliding player: forward pull from fallSpeed, steering chosen by
/// globales.controlsMode, and scaling while airborne.
/// </summary>
public class PlayerMove : MonoBehaviour
{
		
	// ARRAYS
	
	// declara aray donde meter H spedd por nivel
	public List<float> hSpeedCatalog = new List<float>();
	
	// CONTADORES
	
	// Contador de IDs
	public int playerID = -1;
	
	//VARIABLES

	// inervación máxima por nivel 
	[Range(0.1f,1.6f)]
	public List<float> intertiaPerStage = new List<float>();

		
	// SPEED

	// Declaración variable velocidad para movimiento horizontal
	[Range(2.0f,20.0f)]
	[Header("SPEED")]
	public float hSpeed ;

	// Declaración variable velocidad de caída
	[Range(-20.0f, -1.0f)]
	public float fallSpeed ;

	// Declaración variable velocidad máxima de caída
	[Range(-800.0f, -100.0f)]
	public float maxFallSpeed;

	// Declaración inercia (incremento por frame en velocidad de caída)
	public float inertia;

	// Declaración variable para dialgar la velocidad en el giro
	[Range(0.0f,4.0f)]
	public float deccelerationTurn;
		
	public float jumpFingerForce;
		
	public float fingerSense;
		
	public float isoOffset;
	
	// Declaración variable tiempo sin visualizar a player en resolución
	[Header("DEAD VALUES OUTSIDE OF SCREEN")]
	public float timeOutside;
	
	// Declaración variable del tiempo que espera Player sin ser visible
	public float breathTime;
	
	// POSITIONS
	
	[Header("POSITIONS")]
// posición de incio
	private int startPos;
	
	// Declaración vector3 de salto
	public Vector3 jumpVector;

	/// <summary>
	/// Static, so it holds the position of whichever player ran FixedUpdate last.
	/// </summary>
	public static Vector3 playerPosition;
		
	[Header("monitor")]
	public Vector3 gr;

	private float touchDuration;
	Touch touch;
	
	public bool isGrowing;
	
	public bool isSurfing;
		
	public bool isJumping;
		
	public bool isSprinting;
	

	
	public GameObject jumpDust;
		
	public float grow;
	
	// ARROW CONTROLS
	
	public bool leftPressed;
	
	public bool rightPressed;
	
	public bool downPressed;
	
	public bool isClicking;
	
	public GameObject ButtonLeft;
	
	public GameObject ButtonRight;

	SlideSounds audio;
			
	// FUNCTIONS
	
	// Use this for initialization
	public void Start ()
	{
		// Inicializa inercia
		SetInertia();		
		
		
		// registra posición en el eje Z
		startPos = (int)transform.position.z;
		
		// seta audio
		audio = GetComponent<SlideSounds>();
		
		// silencia audio player según ajustes
		GetComponent<AudioSource>().mute = globales.sfxSwitch;
		
	}
	
	//Getter y Setter PROPIEDADES
	//Son propiedades qeu basicamente son unas funciones que sirven para regulaer la entrada de variables y acotarlas entre límites.

	// Propiedad de estado de crecimiento
	private bool IsGrowing
	{
		get
		{
			return isGrowing;
		}
		set
		{
			isGrowing = value;
		}
	}
	
	
	
	// Propiedad de estado de surf
	private bool IsSurfing
	{
		get
		{
			return isSurfing;
		}
		set
		{
			isSurfing = value;
		}
	}
	
	
	
	// Propiedad de estado de salto
	private bool IsJumping
	{
		get
		{
			return isJumping;
		}
		set
		{
			isJumping = value;
		}
	}
	
	
	
	// Propiedad de estado de sprint
	private bool IsSprinting
	{
		get
		{
			return isSprinting;
		}
		set
		{
			isSprinting = value;
		}
	}

	
	// Propiedad de ID de jugador
	private int PlayerID
	{
		get
		{
			return playerID;
		}
		set
		{
			playerID = value;
		}
	}
	
	
	void FixedUpdate ()
	{
		
	  	// Copied every physics step; where the player last was is the continue point.
	  	playerPosition = transform.position;
	  	globales.coordContinue = playerPosition;

		// The HUD shows speed as a positive number, so the negative fall speed is flipped.
		globales.speedHUD = fallSpeed * -1;


		// Referencia componente al componente trail renderer
		TrailRenderer trail = gameObject.GetComponent<TrailRenderer>();


		// Declaración variable de escala
		float scale = Mathf.Abs(fallSpeed / 60f);
		
		
		
		// Trail width follows speed. A fallSpeed of -30 gives a width of 0.5 at both ends.
		gameObject.GetComponent<TrailRenderer>().endWidth = scale;
		
		trail.startWidth = scale;


		// Comprobación de velocidad de caída menor a la máxima
		if (fallSpeed > maxFallSpeed)
		{
			// Propagación de estado de velocidad con la inercia
			fallSpeed = fallSpeed + SetInertia() * SetInertia() * -1;
			
		}


		// RESISTENCIA AL AVANCE
		// Comprobación de si velocidad Z es menor que velocidad de caída
		if (GetComponent<Rigidbody>().velocity.z > fallSpeed)
		{
			
			// Incremento máxima velocidad de caída
			GetComponent<Rigidbody>().AddForce(new Vector3(Mathf.Clamp(GetComponent<Rigidbody>().velocity.x, 0.0f, 0.0f)
			                                               ,0.0f
			                                               ,fallSpeed));
			
		}
		else
		{
			// Evita que el jugador se mueva sobre el eje X al detenerse
			GetComponent<Rigidbody>().AddForce(new Vector3 (Mathf.Clamp(GetComponent<Rigidbody>().velocity.x, 0.0f, 0.0f)
			                                                ,0.0f,
			                                                0.0f
			                                                ));
			
			// Evita que el jugador se mueva sobre el eje Z al detenerse
			GetComponent<Rigidbody>().AddForce(new Vector3 (0.0f
			                                                ,0.0f,0.0f));
		}

			
		// 0 is tilt, 1 is on-screen buttons, 2 is touch. Any other value gives no steering.
		switch (globales.controlsMode)
		{
		case 0 :

				Vector3 dir = Vector3.zero;
				
				// Tilt within ±0.13 is a dead zone, so small hand movements don't steer.
				dir.x = Input.acceleration.x;

				print ("dir + " + dir.x);


				// GESTIÓN MOVIMIENTO HORIZONTAL IZQ
				// Movimiento jugador sobre eje X negativo al tocar izquierda
				if (dir.x < -0.13)
				{
					// VelocityChange ignores mass and adds the full amount on each physics step
					// while the tilt is held. The -1 adds to the negative-Z slide.
					GetComponent<Rigidbody>().AddForce(new Vector3(-SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
					
					GetComponent<ParticleSystem>().Emit(10);
					
					audio.PlaySlideSound();


					// Turning changes fallSpeed only once it is below -38.
					if ( fallSpeed < -38.0f )
					{
						// Decelera avance con giro
						fallSpeed += deccelerationTurn;
					}

				}
				else
				{
					audio.Played = false;
				}
				
				// GESTIÓN MOVIMIENTO HORIZONTAL DER
				// Movimiento jugador sobre eje X positivo al tocar derecha
				if (dir.x > 0.13)
				{
					print ("dir + " + dir);

					GetComponent<Rigidbody>().AddForce(new Vector3(SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
					

					GetComponent<ParticleSystem>().Emit(10);
					
					audio.PlaySlideSound();


					if ( fallSpeed < -38.0f )
					{
						// Decelera avance con giro
						fallSpeed += deccelerationTurn;
					}

					
				}else
				{
					audio.Played = false;
				}


				break;

		case 1 :
				{
				// GESTIÓN MOVIMIENTO HORIZONTAL IZQ
				// Movimiento jugador sobre eje X negativo al tocar izquierda
				if (leftPressed == true)
				{
						GetComponent<Rigidbody>().AddForce(new Vector3(-SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
					
						audio.PlaySlideSound();
						
						GetComponent<ParticleSystem>().Emit(10);
					
						if ( fallSpeed < -38.0f )
						{
						// Decelera avance con giro
						fallSpeed += deccelerationTurn;
						}
				}
				else
				{
					audio.Played = false;
				}
				
				// GESTIÓN MOVIMIENTO HORIZONTAL DER
				// Movimiento jugador sobre eje X positivo al tocar derecha
				if (rightPressed == true)
				{
						GetComponent<Rigidbody>().AddForce(new Vector3(SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
					
						audio.PlaySlideSound();
						
						GetComponent<ParticleSystem>().Emit(10);
					
						// Decelera avance con giro
						if ( fallSpeed < -38.0f )
					{	
						fallSpeed += deccelerationTurn;
					}
					
				}else
				{
					audio.Played = false;
				}
				
				if (downPressed == true)
				{
						// Pushes along +Z, against the negative-Z slide.
						GetComponent<Rigidbody>().AddForce(new Vector3(0.0f,0.0f,10.0f), ForceMode.VelocityChange);						
						
						audio.PlayPogSound();

						GetComponent<ParticleSystem>().Emit(20);

						
						if ( fallSpeed < -38.0f )
					{
						// Decelera avance con giro
						fallSpeed += deccelerationTurn;
					}
					
						// Down acts once per press because the flag is cleared here. Left and
						// right stay set until their release calls.
						downPressed = false;
				}
				else
				{
					audio.Played = false;
				}
					}
				break;


			case 2:

				foreach (Touch touch in Input.touches)
				{
					Vector3 v = Camera.main.ScreenToWorldPoint(touch.position);


					// A touch left of the player steers left. Anything else, including exact
					// alignment, steers right.
					if (v.x < transform.position.x)
					{
						GetComponent<Rigidbody>().AddForce(new Vector3(-SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
						
						GetComponent<ParticleSystem>().Emit(10);
						
						audio.PlaySlideSound();
						
						
						if(fallSpeed < -38.0f )
							{
						fallSpeed += deccelerationTurn;
							}

					}else
					{
						GetComponent<Rigidbody>().AddForce(new Vector3(SetHspeed(),0.0f,-1.0f), ForceMode.VelocityChange);
						
						GetComponent<ParticleSystem>().Emit(10);
						
						audio.PlaySlideSound();
					

							if(fallSpeed < -38.0f)
								{
									fallSpeed += deccelerationTurn;
								}
					}

				}
				audio.Played = false;

				break;


	}
		

		// SALTO
		if (transform.position.y > 4.0f)
		{
			isJumping = true;

			// Above height 4 the body is scaled by y / 4, e.g. a height of 8 doubles its size.
			float jumpScale = transform.position.y / 4;
			
			Vector3 scaleVector = new Vector3(jumpScale,
			                                  jumpScale,
			                                  jumpScale);

			transform.localScale = scaleVector;
		
		}else
		transform.localScale = Vector3.one;

		// ATERRIZAJE
		if (isJumping)
		{
			// Landing is checked below 2, not 4, so the dust spawns only once per jump.
			if (transform.position.y < 2.0f)
			{
				isJumping = false;

				Instantiate(jumpDust, transform.position, Quaternion.identity);
			}
		}

		// Physics.gravity is global, so gr set here applies to every rigidbody in the scene.
		Physics.gravity = gr;
}


	/// <summary>
	/// Also refreshes the inertia field. FixedUpdate calls this twice to square the value.
	/// </summary>
	private float SetInertia()
	{
		inertia = intertiaPerStage [globales.level];
		
		return inertia;
		
	}
	
	/// <summary>
	/// Both catalogues are indexed by globales.level, so each needs an entry for every level from 0
	/// up or the lookup throws.
	/// </summary>
	private float SetHspeed ()
	{		

		hSpeed = hSpeedCatalog [globales.level];

		return hSpeed;
	
	}

	//mira qe botón se ha pulsado para activar el movimiento
	
	public void setRight()
	{
		
		// Sets the flag on every object tagged Player. Each of them needs a PlayerMove, or
		// GetComponent returns null and the assignment throws.
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
			
			// comprobador de estado
			iPlayer.GetComponent<PlayerMove>().rightPressed = true;
			
			
		}
		
	}
	
	public void unSetRight()
	{
		
	GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
		
		
		// comprobador de estado
		iPlayer.GetComponent<PlayerMove>().rightPressed = false;
		
		}
		
		}
	
	public void setLeft()
	{
		
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
		
		
		// comprobador de estado
		iPlayer.GetComponent<PlayerMove>().leftPressed = true;
		
		}
	}
	
	public void unSetLeft()
	{
	GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
		
		
		// comprobador de estado
		iPlayer.GetComponent<PlayerMove>().leftPressed = false;
		
		}
	
	
	}
	
	public void setDown()
	{
	
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
		
		
		// comprobador de estado
		iPlayer.GetComponent<PlayerMove>().downPressed = true;
		
		}
	}
	
	public void unSetDown()
	{
	
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		
		foreach (GameObject iPlayer in players)
		{
		
		
		// comprobador de estado
		iPlayer.GetComponent<PlayerMove>().downPressed = false;
		
		}
	
	
	}
}
