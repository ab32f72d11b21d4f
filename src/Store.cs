/*
 * Each public method starts a store purchase by passing one fixed product id constant from
 * Purchaser to Purchaser.instance.BuyConsumable, then prints a console label. The class holds no
 * state, so every call needs Purchaser.instance to be set before a store button is pressed.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The coin methods differ only in the product id passed and the label printed.
    /// </summary>
    public  void coin100()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin100);
        print("100 Coins");
    }
   public void coin300()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin300);
        print("300Coins");
    }
   public void coin500()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin500);
        print("500 Coins");
    }
  public void coin1000()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin1000);
        print("1000 Coins");
    }
 public void coin3000()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin3000);
        print("3000 Coins");
    }
public void noAds()
    {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDNonConsumable_noadd);
        print("NoAds Coins");
    }


}
