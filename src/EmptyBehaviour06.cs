/*
 * Attaching it adds no behaviour, because Start and Update are empty.
 */
using UnityEngine;

public class EmptyBehaviour06 : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
