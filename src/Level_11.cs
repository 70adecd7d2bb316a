/*
 * Level that tells objects apart by their GameObject names. Dropping 米字 within 1.22 units of
 * dianfanguo solves it; any other drop of 米字, or any drag of 电饭煲盖, costs one heart and puts the
 * item back. Tapping 插座 toggles kaiguanguan, and tapping either plug swaps it for the other, but
 * every tap costs one heart. OnActStart must store the start positions before onDrag can put items
 * back.
 */
using UnityEngine;

public class Level_11 : BaseLevel
{
    public Transform dianfanguo;
    public GameObject kaiguanguan;

    public GameObject duanchatou;
    public GameObject changchatou;
    
    Vector3 miPos;
    
    Vector3 gaiPos;
    public void OnActStart(GameObject obj,Lean.Touch.LeanFinger finger){
        if (obj.name.Equals("米字")){
            miPos = obj.transform.position;
        }else if (obj.name.Equals("电饭煲盖")){
            gaiPos = obj.transform.position;
        }
        Debug.Log("firstPos:" + obj.transform.position.ToString());
    }

    public override void onDrag(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        if (obj.name.Equals("米字")){
            Debug.Log("................."+Vector3.Distance(obj.transform.position,dianfanguo.position));
            // Measured from where the object was dropped to dianfanguo; a distance of 1.0 passes
            // and 1.5 fails.
            if (Vector3.Distance(obj.transform.position,dianfanguo.position) < 1.22f){
                AnswerCorrect();
            }else{
                //回退位置
                obj.transform.position = miPos;
                AnswerError(1);
            }
        }else if (obj.name.Equals("电饭煲盖")){
            obj.transform.position = gaiPos;
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        if (obj.name.Equals("插座"))
        {
            if (kaiguanguan.activeSelf){
                kaiguanguan.SetActive(false);
            }else{
                kaiguanguan.SetActive(true);
            }

            
        }else if (obj.name.Equals("长插头")){
            //长插头 插到插座上
            obj.SetActive(false);
            duanchatou.SetActive(true);            
        }else if (obj.name.Equals("短插头")){
            // Tapping 短插头 hides it and shows changchatou, the reverse of the 长插头 branch, so the
            // two plugs take turns being shown.
            obj.SetActive(false);
            changchatou.SetActive(true);
        }

        // Runs after every branch, so even the toggles above cost one heart.
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj,Lean.Touch.LeanFinger finger)
    {
        
    }

    public void OnPinchFinished(GameObject obj, Lean.Touch.LeanFinger finger){
       
    }

   

   
   
}
