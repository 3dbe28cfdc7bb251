/*
 * Hides more randomly chosen parts of an object as its health value falls. Resetuj shows every
 * part and shuffles an index order, and Uszkodzony hides the first entries of that order.
 */
using UnityEngine;

public class Demage : MonoBehaviour {

    public GameObject[] Czesci;
	
    public int[] Kolejnosc;	

    public void Resetuj()
    {
  
        foreach (GameObject item in Czesci)
        {
            item.SetActive(true);
        }
        Kolejnosc = new int[Czesci.Length];
        for (int i = 0; i < Kolejnosc.Length; i++)
        {
            Kolejnosc[i] = i;
        }
        Kolejnosc = ExtRandom<int>.Shuffle(Kolejnosc);


    }

    /// <summary>
    /// A value of 0.6 hides one part, 0.3 hides two, 0.1 hides three, and 0.75 or more hides none.
    /// Parts are never reshown here. Resetuj must run first, and the lowest band needs at least
    /// three parts.
    /// </summary>
    public void Uszkodzony(float value)
    {
        if(value < 0.75f && value >=0.5f) 
        {

            for ( int i=0; i<1; i++)            
            Czesci[Kolejnosc[i]].gameObject.SetActive(false);


        }
         else if ( value <0.5f && value >=0.25f) 
         {             
             for ( int i=0; i<2; i++)             
             Czesci[Kolejnosc[i]].gameObject.SetActive(false); 


        }
         else if ( value <0.25f) 
         {             
             

             for ( int i=0; i<3; i++)             
             Czesci[Kolejnosc[i]].gameObject.SetActive(false); 

        }
    }
				
}
