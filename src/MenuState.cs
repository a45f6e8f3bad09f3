/*
 * Base for menu states, with an ID, a back target and empty enter, exit and back hooks for
 * subclasses.
 */
using UnityEngine;

public class MenuState : MonoBehaviour 
{
	protected StateID stateID;
	public StateID ID { get { return stateID; } }
	[HideInInspector]public StateID backID;
	public virtual void OnEnter(){}

	public virtual void OnExit(){}

	//execute the functionality for backbutton
	public virtual void OnBack() {}


}
