/*
 * Attaching it adds no behaviour, because Start and Update are empty.
 */
using UnityEngine;

public class EmptyBehaviour04 : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
