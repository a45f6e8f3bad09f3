/*
 * Handles a press on a city card. It finds the card's root object, reads the city number from the
 * last underscore-separated part of the root's name, plays the Pressed animation and passes a
 * zero-based index to CitySelectionState. Whether the container's name contains Unlock or Lock
 * decides between the stats screen and selecting the city.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectCity : MonoBehaviour, IPointerDownHandler {

    Transform menuState;

    public void OnPointerDown(PointerEventData eventData)
    {
        menuState = CitySelectionState.instance.gameObject.transform;
        CitySelectionState stateMenu = menuState.GetComponent<CitySelectionState>();

        // This is the fallback when the tapped name matches no branch; it has no underscore, so
        // the parse below throws a FormatException.
        string selectedCityId = "City";
        if (transform.name.Contains("City_") )
        {
            selectedCityId = transform.parent.transform.parent.transform.name;
            transform.parent.transform.GetComponent<Animator>().Play("Pressed");
        }
        else if(transform.name.Contains("Play") || transform.name.Contains("Lock"))
        {
            // Play and Lock buttons sit one level deeper, so the root is the great-grandparent and
            // the animated container is the grandparent.
            selectedCityId = transform.parent.transform.parent.transform.parent.transform.name;
            transform.parent.transform.parent.transform.GetComponent<Animator>().Play("Pressed");
        }

        string[] cityIdSplits = selectedCityId.Split('_');

        // Example: a root named City_4 splits into City and 4, giving 4, which becomes index 3 in
        // the calls below.
        int cityStateId = int.Parse(cityIdSplits[cityIdSplits.Length-1] );

        if (transform.name.Contains("City_"))
        {
            if (transform.parent.transform.name.Contains("Unlock"))
            {
                stateMenu.SetStatScreen(cityStateId-1);
            }
            else if (transform.parent.transform.name.Contains("Lock"))
            {
                stateMenu.OnSelectCity(cityStateId-1);
            }
        }
        else if(transform.name.Contains("Play") || transform.name.Contains("Lock"))
        {
            if (transform.parent.transform.parent.transform.name.Contains("Unlock"))
            {
                stateMenu.SetStatScreen(cityStateId-1);
            }
            else if (transform.parent.transform.parent.transform.name.Contains("Lock"))
            {
                stateMenu.OnSelectCity(cityStateId-1);
            }
        }
    }
}
