/*
 * When a pointer is released outside a drag, plays Pressed and selects a level whose number is the
 * last underscore-separated part of the parent's name, passed to LevelSelection as a zero-based
 * index.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectLevel :  MonoBehaviour, IPointerUpHandler, IPointerClickHandler
{

    Transform menuState;

    public void OnPointerClick(PointerEventData eventData)
    {
   
        Debug.Log("OnPointerClick");    
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.dragging)
        {
            return;
        }

        transform.GetComponent<Animator>().Play("Pressed");
        menuState = CitySelectionState.instance.gameObject.transform;
        LevelSelection stateMenu = menuState.GetComponent<LevelSelection>();

        string selectedCityId =  transform.parent.transform.name;

        string[] selectedCityIdSplits = selectedCityId.Split('_');
        // Example: a parent named Level_7 gives 7, so SelectLevel receives 6.
        int selectedCityIdInt = int.Parse( selectedCityIdSplits[ selectedCityIdSplits.Length - 1] );
        stateMenu.SelectLevel(selectedCityIdInt-1);
    }
}
