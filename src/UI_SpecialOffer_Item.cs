/*
 * Holds one offer card's ID and sets its front sprite: IDs 0, 1 and 2 select sprites "1", "2" and
 * "3", and any other ID keeps the prefab's sprite while still being stored.
 */
using Common.ResEvent;
using Kernel;
using UnityEngine;

public class UI_SpecialOffer_Item : MonoBehaviour
{
    public UISprite spritFront;
    public int ID;//第几个

    public void Show(int _ID)
    {
        ID = _ID;
        switch (ID)
        {
            case 0:
                {
                    spritFront.spriteName = "1";
                }
                break;
            case 1:
                {
                    spritFront.spriteName = "2";
                }
                break;
            case 2:
                {
                    spritFront.spriteName = "3";
                }
                break;
        }
    }
}
