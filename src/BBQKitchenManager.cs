/*
 * Handles one drag update of a held kitchen item: it moves the item under the pointer, raises its
 * draw order, and gives hover feedback on whatever lies behind it. After the guard on resultScreen
 * and GameManager.canGoInside, the pointer is turned into a world position. Several rays are then
 * cast forward along +z from the item to decide whether to open the dustbin lid, enlarge a plate,
 * tray or mac-and-cheese plate, or enlarge a customer. Highlight state is kept across calls in
 * scaledPlatformPlate, scaledObj and customerScaledObj, so a later frame can shrink what an
 * earlier frame enlarged. Movement is measured against mousePositionPressed, so that field must
 * hold the press position before dragging.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class BBQKitchenManager : MonoBehaviour {
    /// <summary>
    /// Called once per drag update; every change it makes is applied again on the next call, so
    /// each frame's raycasts decide the current highlight.
    /// </summary>
    public void OnMouseDragCustom()  {
        // Dragging is ignored entirely while the result screen is shown or while
        // GameManager.canGoInside is false, so nothing moves and no highlight changes.
        if (resultScreen.activeSelf || !GameManager.canGoInside) {
            return;
        }
        // Only the SelectAndPut input mode drags here, and only with a selection; the
        // isItemSelected flag below chooses between a plain drag and a drag that also reorders the
        // children of an assembled item.
        if(inputType == InputType.SelectAndPut && selectedObject!=null) {
            if(!isItemSelected) {
                // mousePositionMoved1 is the raw pointer used only to detect movement, while
                // mousePositionMoved adds offsetY to the screen y so the item is drawn shifted
                // from the pointer; both carry scaleOffset as the camera distance that
                // ScreenToWorldPoint needs.
                mousePositionMoved1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
                mousePositionMoved = new Vector3(Input.mousePosition.x, Input.mousePosition.y + offsetY, scaleOffset);

                // Nothing moves until the pointer leaves the press position, so a tap without
                // motion leaves moved and shouldPlaySFX unset.
                if(mousePositionMoved1 != mousePositionPressed) {
                    moved = true;
                    shouldPlaySFX = true;
                    // Because z of mousePositionMoved is scaleOffset, the world point lies that
                    // far in front of the camera, and the item takes that depth as its own z.
                    Vector3 vel = Camera.main.ScreenToWorldPoint(mousePositionMoved);
                    selectedObject.transform.position = new Vector3(vel.x, vel.y,vel.z);
                    if (selectedObject.GetComponent<SpriteRenderer>()) {
                        // Order 20 draws the dragged item over the scene; the check above skips
                        // items that have no SpriteRenderer.
                        selectedObject.GetComponent<SpriteRenderer>().sortingOrder = 20;
                    }
                }
            }
            else {
                // Same pointer handling as the plain drag above, used when isItemSelected is true.
                mousePositionMoved1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
                mousePositionMoved = new Vector3(Input.mousePosition.x, Input.mousePosition.y + offsetY, scaleOffset);
                
                if(mousePositionMoved1 != mousePositionPressed) {
                    moved = true;
                    shouldPlaySFX = true;
                    Vector3 vel = Camera.main.ScreenToWorldPoint(mousePositionMoved);
                    selectedObject.transform.position = new Vector3(vel.x, vel.y, vel.z);

                    selectedObject.GetComponent<SpriteRenderer>().sortingOrder = 20;

                    // The outer loop repeats the whole child pass childCount times; each pass
                    // writes the same orders, so the final result equals a single pass.
                    for(int i=0; i<selectedObject.transform.childCount; i++){
                        // Only objects named "Item" or its instantiated copy "Item(Clone)" get
                        // per-child orders; any other selection keeps only the order 20 set above.
                        if(selectedObject.transform.name.Equals("Item") || selectedObject.transform.name.Equals("Item(Clone)")) {
                            // multiplier is set once before the child loop, so an active child
                            // whose name matches no case gets the value left by the previous
                            // matched child, or 21 if none matched yet.
                            int multiplier = 21;
                            for(int j=0; j<selectedObject.transform.childCount; j++){
                                // Inactive children keep their current order; only visible parts
                                // are layered.
                                if(selectedObject.transform.GetChild(j).gameObject.activeSelf) {
                                    // The layering table depends on whether itemSelected sits
                                    // under a parent whose name contains "Tray"; plates and trays
                                    // stack their foods in different orders.
                                    if(!itemSelected.transform.parent.name.Contains("Tray")) {
                                        switch(selectedObject.transform.GetChild(j).name){
                                            case "PorkChops":
                                            multiplier = 23;
                                            // Pork chops also draw their own first child two below
                                            // themselves: 23 - 2 = 21, just above the item base at
                                            // 20.
                                            selectedObject.transform.GetChild(j).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = multiplier - 2;
                                            break;

                                            case "GrilledZucchini":
                                            case "GrilledCorn":
                                            multiplier = 24;
                                            break;

                                            case "Bread":
                                            multiplier = 22;
                                            break;
                                        }
                                    }
                                    else {
                                        // Tray table: MashedPotato 25 over Bread 24 over
                                        // HushPuppies 23 over BakedBeans 22, so Bread ranks higher
                                        // on a tray than on a plate, where it is 22.
                                        switch(selectedObject.transform.GetChild(j).name){
                                            case "MashedPotato":
                                            multiplier = 25;
                                            break;

                                            case "HushPuppies":
                                            multiplier = 23;
                                            break;

                                            case "BakedBeans":
                                            multiplier = 22;
                                            break;

                                            case "Bread":
                                            multiplier = 24;
                                            break;
                                        }
                                    }
                                    
                                    // The chosen value is written to the child; with PorkChops
                                    // then Bread on a plate, the children get 23 and 22.
                                    selectedObject.transform.GetChild(j).GetComponent<SpriteRenderer>().sortingOrder = multiplier;
                                }
                            }
                        }
                    }
                }
            }

            // Runs on every drag update, before the hover checks below re-apply any enlargement.
            ResetCustomerOrderScale();

            RaycastHit hit;
            // The ray starts at the dragged item and points along +z, into the scene for the usual
            // 2D camera; if it hits nothing, the dustbin keeps its last open or closed state.
            if (Physics.Raycast(selectedObject.transform.position, Vector3.forward, out hit)) {
                if (hit.collider.name.Equals("DustBin")) {
                    // Hovering the collider named "DustBin" shows the open lid; any other hit
                    // shows the closed one.
                    dustbin.transform.Find("open").gameObject.SetActive(true);
                    dustbin.transform.Find("close").gameObject.SetActive(false);
                }
                else {
                    dustbin.transform.Find("open").gameObject.SetActive(false);
                    dustbin.transform.Find("close").gameObject.SetActive(true);
                }
            }

            #region ScalePlate

            RaycastHit pchopHit;
            // Pork-chop plate hover: each food below repeats this pattern with its own
            // selectedObject name, its own target filter and its own list of child slots that mark
            // the target as full.
            if (selectedObject.name.Equals("PorkChops_Cooked") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out pchopHit)) {
                // Targets are objects whose name contains "plate", except the pork-chop chunk,
                // mac-and-cheese and corn-dog plates; any other hit falls to the else branch,
                // which restores every slab.
                if (pchopHit.collider.gameObject.name.Contains("plate") && !pchopHit.collider.gameObject.name.Contains("PorkChopsPlatesChunk") && !pchopHit.collider.gameObject.name.Contains("MacNCheesePlate") && !pchopHit.collider.gameObject.name.Contains("CornDogPlate")) {
                    // When the target's first child has no sprite yet, this frame only copies one
                    // in from the target's own SpriteRenderer (GetComponentInParent checks the
                    // object itself first); the enlarging happens on a later drag frame once the
                    // sprite is set.
                    if (pchopHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        pchopHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = pchopHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (pchopHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = pchopHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            // When this sprite-name test passes the target is enlarged, otherwise
                            // the plate remembered in scaledPlatformPlate is shrunk back.
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Contains("MashedPotato") || !sprit.name.Contains("GrilledZucchini") || !sprit.name.Contains("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {

                                // Only the first half of slab is reset, using integer division:
                                // with 6 slabs, indices 0 to 2 return to platesOrignalScale.
                                for (int i = 0; i < slab.Length / 2; i++) {
                                    slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                // The plate grows only while child 1 and the first grandchild
                                // under child 0 are inactive; with platesOrignalScale 1 the x and
                                // y scale become 1.125 and z stays as it was.
                                if (!pchopHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !pchopHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.activeSelf) {
                                    pchopHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, pchopHit.collider.gameObject.transform.localScale.z);
                                }
                                // Remembered even when no growth happened, so the else branch
                                // below or a later frame can restore this transform.
                                scaledPlatformPlate = pchopHit.collider.gameObject.transform;
                            }
                            else {
                                // Restores the remembered plate to platesOrignalScale and clears
                                // the field, so a second restore is skipped.
                                if(scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    // Hovering anything but a valid plate restores every slab, not just the first
                    // half.
                    for (int i = 0; i < slab.Length; i++) {
                        slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }                
                }
            }

            RaycastHit gcornHit;
            // Grilled-corn hover uses the same plate filter and reset rules as pork chops.
            if(selectedObject.name.Equals("GrilledCorn_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out gcornHit)) {
                if (gcornHit.collider.gameObject.name.Contains("plate") && !gcornHit.collider.gameObject.name.Contains("PorkChopsPlatesChunk") && !gcornHit.collider.gameObject.name.Contains("MacNCheesePlate") && !gcornHit.collider.gameObject.name.Contains("CornDogPlate")) {
                    if (gcornHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        gcornHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = gcornHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (gcornHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        // Unlike the pork-chop branch, the name test reads the sprite one level
                        // deeper, at child 0 of child 0, while the null check above looks at child
                        // 0 itself.
                        Sprite sprit = gcornHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Equals("MashedPotato") || !sprit.name.Equals("GrilledZucchini") || !sprit.name.Equals("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                Debug.Log("Inside" + sprit.name);
                                for (int i = 0; i < slab.Length / 2; i++) {
                                    slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                // The corn plate grows only while child 1 and grandchildren 1 and
                                // 2 under child 0 are all inactive.
                                if (!gcornHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !gcornHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.activeSelf && !gcornHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.activeSelf) {
                                    gcornHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, gcornHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = gcornHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    for (int i = 0; i < slab.Length; i++) {
                        slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit beverageHit;
            // The "Main Beverage" item targets only objects whose name contains "MacNCheesePlate"
            // and uses the separate macCheesePlate array instead of slab.
            if (selectedObject.name.Equals("Main Beverage") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out beverageHit)) {
                if (beverageHit.collider.gameObject.name.Contains("MacNCheesePlate")) {
                    GameObject macCheesePlatePreset = beverageHit.collider.gameObject;
                    if (beverageHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        beverageHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = beverageHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (beverageHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = beverageHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Equals("MashedPotato") || !sprit.name.Equals("GrilledZucchini") || !sprit.name.Equals("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                Debug.Log("Inside" + sprit.name);
                                // As with slab, only the first half of macCheesePlate is reset
                                // before the hovered one grows.
                                for (int i = 0; i < macCheesePlate.Length / 2; i++) {
                                    macCheesePlate[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                if (macCheesePlatePreset.activeSelf) {
                                    // This plate grows by 0.15 instead of 0.125: with
                                    // platesOrignalScale 1 it becomes 1.15, and z is copied from
                                    // the hit transform.
                                    macCheesePlatePreset.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.15f, platesOrignalScale + 0.15f, beverageHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = beverageHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    // Any other target restores every entry of macCheesePlate.
                    for (int i = 0; i < macCheesePlate.Length; i++) {
                        macCheesePlate[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit gzucchiniHit;
            // Grilled zucchini follows the corn branch exactly, including the deeper sprite read
            // and the three-child fullness check.
            if (selectedObject.name.Equals("GrilledZucchini_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out gzucchiniHit)) {
                if (gzucchiniHit.collider.gameObject.name.Contains("plate") && !gzucchiniHit.collider.gameObject.name.Contains("PorkChopsPlatesChunk") && !gzucchiniHit.collider.gameObject.name.Contains("MacNCheesePlate") && !gzucchiniHit.collider.gameObject.name.Contains("CornDogPlate")) {
                    if (gzucchiniHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        gzucchiniHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = gzucchiniHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (gzucchiniHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = gzucchiniHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Equals("MashedPotato") || !sprit.name.Equals("GrilledZucchini") || !sprit.name.Equals("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                for (int i = 0; i < slab.Length / 2; i++) {
                                    slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                if (!gzucchiniHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !gzucchiniHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.activeSelf && !gzucchiniHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.activeSelf) {
                                    gzucchiniHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, gzucchiniHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = gzucchiniHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    for (int i = 0; i < slab.Length; i++) {
                        slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit breadHit;
            if (selectedObject.name.Equals("Bread_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out breadHit)) {
                // C# binds && tighter than ||, so any object whose name contains "Tray" qualifies,
                // while a "plate" must also not be the pork-chop chunk or mac-and-cheese plate;
                // corn-dog plates are not excluded here.
                if (breadHit.collider.gameObject.name.Contains("Tray") || breadHit.collider.gameObject.name.Contains("plate") && !breadHit.collider.gameObject.name.Contains("PorkChopsPlatesChunk") && !breadHit.collider.gameObject.name.Contains("MacNCheesePlate")) {
                    if (breadHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        breadHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = breadHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (breadHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = breadHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            // Bread tests its own set of side-dish names before enlarging.
                            if (!sprit.name.Contains("HushPuppies") || !sprit.name.Equals("BakedBeans") || !sprit.name.Equals("MashedPotato") || !sprit.name.Equals("Bread")) {
                                // The loop count comes from slab.Length / 2; each pass resets the
                                // tray entry when the target is a tray and the slab entry
                                // otherwise.
                                for (int i = 0; i < slab.Length / 2; i++) {
                                    if(breadHit.collider.gameObject.name.Contains("Tray")) {
                                        tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                    }
                                    else {
                                        slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                    }
                                }
                                // Bread enlarges the target only while child 1 and grandchild 3
                                // under child 0 are inactive.
                                if (!breadHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !breadHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(3).gameObject.activeSelf) {
                                    breadHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, breadHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = breadHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    // A miss on both target kinds restores every tray and every slab.
                    for (int i = 0; i < tray.Length; i++) {
                        tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }

                    for (int i = 0; i < slab.Length; i++) {
                        slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit potatodHit;
            // Mashed potato, and baked beans and hush puppies below, accept only targets whose
            // name contains "Tray" and reset only the tray array.
            if (selectedObject.name.Equals("MashedPotato_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out potatodHit)) {
                if(potatodHit.collider.gameObject.name.Contains("Tray")) {
                    if (potatodHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        potatodHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = potatodHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (potatodHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = potatodHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Contains("MashedPotato") || !sprit.name.Contains("GrilledZucchini") || !sprit.name.Contains("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                // Half of tray is reset first: with 4 trays, indices 0 and 1.
                                for (int i = 0; i < tray.Length / 2; i++) {
                                    tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                // For mashed potato the slot checked under child 0 is grandchild
                                // 0; beans check grandchild 1 and hush puppies grandchild 2, so
                                // each side dish looks at its own slot.
                                if (!potatodHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !potatodHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.activeSelf) {
                                    potatodHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, potatodHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = potatodHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    // Any non-tray hit restores the whole tray array.
                    for (int i = 0; i < tray.Length; i++) {
                        tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit bakedbeansHit;
            // Baked beans: same tray rules as mashed potato, with grandchild 1 as the slot to
            // check.
            if (selectedObject.name.Equals("BakedBeans_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out bakedbeansHit)) {
                if(bakedbeansHit.collider.gameObject.name.Contains("Tray")) {
                    if (bakedbeansHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        bakedbeansHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = bakedbeansHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (bakedbeansHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = bakedbeansHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Contains("MashedPotato") || !sprit.name.Contains("GrilledZucchini") || !sprit.name.Contains("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                for (int i = 0; i < tray.Length / 2; i++) {
                                    tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                if (!bakedbeansHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !bakedbeansHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.activeSelf) {
                                    bakedbeansHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, bakedbeansHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = bakedbeansHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    for (int i = 0; i < tray.Length; i++) {
                        tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit hushPuppiesHit;
            // Hush puppies: same tray rules, with grandchild 2 as the slot to check.
            if (selectedObject.name.Equals("HushPuppies_0(Clone)") && Physics.Raycast(selectedObject.transform.position, Vector3.forward, out hushPuppiesHit)) {
                if(hushPuppiesHit.collider.gameObject.name.Contains("Tray")) {
                    if (hushPuppiesHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite == null) {
                        hushPuppiesHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = hushPuppiesHit.collider.gameObject.transform.GetComponentInParent<SpriteRenderer>().sprite;
                    }
                    else if (hushPuppiesHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite != null) {
                        Sprite sprit = hushPuppiesHit.collider.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
                        if (sprit != null) {
                            if (!sprit.name.Contains("PorkChops") || !sprit.name.Contains("MashedPotato") || !sprit.name.Contains("GrilledZucchini") || !sprit.name.Contains("GrilledCorn") || !sprit.name.Contains("BakedBeans") || !sprit.name.Contains("Bread")) {
                                for (int i = 0; i < tray.Length / 2; i++) {
                                    tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                                }
                                if (!hushPuppiesHit.collider.gameObject.transform.GetChild(1).gameObject.activeSelf && !hushPuppiesHit.collider.gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.activeSelf) {
                                    hushPuppiesHit.collider.gameObject.transform.localScale = new Vector3(platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, hushPuppiesHit.collider.gameObject.transform.localScale.z);
                                }
                                scaledPlatformPlate = hushPuppiesHit.collider.gameObject.transform;
                            }
                            else {
                                if (scaledPlatformPlate != null) {
                                    Debug.Log("OnMouseDragCustom 3");
                                    scaledPlatformPlate.localScale = new Vector3(platesOrignalScale, platesOrignalScale, scaledPlatformPlate.localScale.z);
                                    scaledPlatformPlate = null;
                                }
                            }
                        }
                    }
                }
                else {
                    for (int i = 0; i < tray.Length; i++) {
                        tray[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, 1);
                    }
                }
            }

            RaycastHit customerHit;
            // The customer check runs for every held item, and its own ray is cast after all
            // food-specific checks.
            if (Physics.Raycast(selectedObject.transform.position, Vector3.forward, out customerHit)) {
                // Any collider whose name contains "Customer" counts; before testing delivery, all
                // customers return to their stored original sizes so at most one stays enlarged.
                if (customerHit.collider.gameObject.name.Contains("Customer")) {
                    ResetCustomerOrderScale();
                    for (int i = 0; i < scaleCustomers.Length; i++) {
                        scaleCustomers[i].customerobj.localScale = new Vector3(scaleCustomers[i].originalScaleX, scaleCustomers[i].originalScaleY, 1);
                    } 
                    // CheckProductDelivery gets the customer and the held item, and its result is
                    // kept in scaledObj across frames; a null result or one with isScaleCustomer
                    // false leaves every customer at original size.
                    scaledObj = CheckProductDelivery(customerHit.collider.gameObject.transform, selectedObject.transform);
                    if (scaledObj != null && scaledObj.isScaleCustomer) {
                        // Exact names Customer1 to Customer9 map to scaleCustomers indices 0 to 8;
                        // for "Customer3" with originalScaleX 1, index 2 grows to 1.035. A name
                        // such as "Customer10" matches none and nothing grows.
                        if (customerHit.collider.gameObject.name.Equals("Customer1")) {
                            scaleCustomers[0].customerobj.localScale = new Vector3(scaleCustomers[0].originalScaleX + 0.035f, scaleCustomers[0].originalScaleY + 0.035f, 1);
                            // customerScaledObj records the enlarged customer so the non-customer
                            // branch knows a restore is needed.
                            customerScaledObj = scaleCustomers[0].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer2")) {
                            scaleCustomers[1].customerobj.localScale = new Vector3(scaleCustomers[1].originalScaleX + 0.035f, scaleCustomers[1].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[1].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer3")) {
                            scaleCustomers[2].customerobj.localScale = new Vector3(scaleCustomers[2].originalScaleX + 0.035f, scaleCustomers[2].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[2].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer4")) {
                            scaleCustomers[3].customerobj.localScale = new Vector3(scaleCustomers[3].originalScaleX + 0.035f, scaleCustomers[3].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[3].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer5")) {
                            scaleCustomers[4].customerobj.localScale = new Vector3(scaleCustomers[4].originalScaleX + 0.035f, scaleCustomers[4].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[4].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer6")) {
                            scaleCustomers[5].customerobj.localScale = new Vector3(scaleCustomers[5].originalScaleX + 0.035f, scaleCustomers[5].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[5].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer7")) {
                            scaleCustomers[6].customerobj.localScale = new Vector3(scaleCustomers[6].originalScaleX + 0.035f, scaleCustomers[6].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[6].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer8")) {
                            scaleCustomers[7].customerobj.localScale = new Vector3(scaleCustomers[7].originalScaleX + 0.035f, scaleCustomers[7].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[7].customerobj;
                        }
                        else if (customerHit.collider.gameObject.name.Equals("Customer9")) {
                            scaleCustomers[8].customerobj.localScale = new Vector3(scaleCustomers[8].originalScaleX + 0.035f, scaleCustomers[8].originalScaleY + 0.035f, 1);
                            customerScaledObj = scaleCustomers[8].customerobj;
                        }
                    }
                }
                else {
                    // On a non-customer hit the object stored by the last delivery check returns
                    // to its originalScale in x and y, z kept; this runs only when that object has
                    // a transform, and a ray that hits nothing skips the restore entirely.
                    if (scaledObj != null && scaledObj.objTransform != null) {
                        scaledObj.objTransform.transform.localScale = new Vector3(scaledObj.originalScale, scaledObj.originalScale, scaledObj.objTransform.transform.localScale.z);
                        ResetCustomerOrderScale();
                        if (customerScaledObj != null) {
                            // All customers return to original size and customerScaledObj is
                            // cleared whenever one had been enlarged.
                            for (int i = 0; i < scaleCustomers.Length; i++) {
                                scaleCustomers[i].customerobj.localScale = new Vector3(scaleCustomers[i].originalScaleX, scaleCustomers[i].originalScaleY, 1);
                                customerScaledObj = null;
                            }
                        }
                        // Clearing scaledObj makes the restore run once; the next customer hover
                        // sets it again.
                        scaledObj = null;
                    }
                }
            }
            #endregion
        }
    }
}
