using UnityEngine;
using System.Collections;


/// <summary>
/// Widens on X and Z each frame up to maxGrow, then can shrink away and destroy itself.
/// </summary>
public class GrowSphere : MonoBehaviour
{
	// Declaración máximo de crecimiento
	[Range(10.0f , 3800.0f)]
	public float maxGrow;
	
	// Declaración variable de crecimiento
	float grow;
	
	// Declaración ratio de crecimiento
	public float growRatio;
	
	// Declaración variable control de reinicio de crecimiento
	bool shrinking;
	
		
	// Use this for initialization
	void Start () {
		
		// Inicialización variable de crecimiento
		grow = 0.1f;
		
		
		// Inicialización color de esfera
		GetComponent<Renderer>().material.color = Color.black;
		
		
		// Inicialización control de reinicio a false
		shrinking = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Comprobación de si estado de crecimiento es menor que máximo
		if ( grow < maxGrow && shrinking == false)
		{
			// Incremento estado de crecimiento con ratio
			grow += growRatio;
		
			// Inicialización escala de esfera
			transform.localScale = new Vector3(grow, 10.0f, grow);
		}
		
		// A negative X scale comes from Shrink driving grow below zero, so the sphere is removed
		// then.
		if (transform.localScale.x < 0.0f )
		{
			// Destrucción del GameObject
			Destroy ( gameObject );
		}
	}
	
	public void goShrink()
	{
		StartCoroutine ( Shrink() );
	}
	
	public IEnumerator Shrink () //Este método hace que la esfera se haga pequeña de vuelta
	{
			
		// Stops Update from growing the sphere again, so Update and Shrink don't fight over the
		// scale.
		shrinking = true;
		
		// Shrinks six times faster than it grew. With growRatio 2, each pass removes 12.
		while ( transform.localScale.x > 0.0f )
		{
			// Decremento estado de crecimiento con ratio
			grow -= growRatio * 6.0f;
		
			// Inicialización escala de esfera
			transform.localScale = new Vector3(grow, 0.1f, grow);
			
			//Para el loop y espera al siguiente frame
			yield return new WaitForSeconds (0.0f);
		}
	}
}
