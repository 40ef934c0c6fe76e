using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
    /// <summary>
    /// touchesCollider carries its value over from the last OnCollisionStay when a collision has
    /// no contacts.
    /// </summary>
    private bool isCollided = false, isCollideEnter = false,touchesCollider;
  

	private void Start () {
	
	}

	private void Update () {
	
	}

    private void OnCollisionEnter(Collision collision)
   {
        for (int i = 0; i < collision.contacts.Length; i++)
        {
            ContactPoint contactPoint = collision.contacts[i];
            Debug.Log(contactPoint.thisCollider.name + "     " + contactPoint.thisCollider.tag + "     " + contactPoint.otherCollider.name + "    " + contactPoint.otherCollider.tag);
            if (contactPoint.thisCollider.tag == "Collider")
            {
                isCollideEnter = true;
                break;
            }
        }
    }

    void OnCollisionExit(Collision collision)
    {
        isCollideEnter = false;
        Debug.Log("Exit Stay");
    }

    private void OnCollisionStay(Collision collision)
   {
       // The loop stops at the first contact on a "Collider" part; touchesCollider is true only
       // when one is found.
       for (int i=0 ; i<collision.contacts.Length && GamePlayScript.isGameOver==false ; i++)
       {

           ContactPoint contactPoint = collision.contacts[i];    
          
            if (contactPoint.thisCollider.tag == "Collider")
           {
               touchesCollider = true;
               break;
           }
           touchesCollider = false;
           
       }
       // isCollided is set once per stretch of contact and cleared when a frame has no "Collider"
       // contact, so the first branch runs once per touch.
       if(touchesCollider  && isCollided==false)
       {
		isCollided = true;
        }
        else if(!touchesCollider)
       {
            isCollided = false;
       }


    }
}
