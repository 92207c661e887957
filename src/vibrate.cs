/*
 * Shakes the shared gameplay object sideways, optionally vibrating the device, then frees gameplay
 * input, and also keeps the vibration setting. vibrate_fn records the start position and starts
 * the shake, and the vib coroutine finishes it, restores the position and clears the gameplay
 * flags. vibrate_off_on turns the toggle state into the static vib_off flag and saves it, while
 * reverse_vibrate rebuilds the toggle and its images from vib_off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class vibrate : MonoBehaviour
{


    public audio_manager _audio;
   
    Vector3 shake_left, shake_right;

    
	 
    Vector3 return_pos;
    /// <summary>
    /// Static, so every instance shares it: 0 means vibration is on and 1 means off.
    /// </summary>
    public static int vib_off = 1;


	public float speed = 0.5f;
    public gameplay obj1;
    public Text vib_text;
    public Toggle vibra;

    public void vibrate_fn()
    {


        // Saved so the coroutine can put the object back where the shake began.
        return_pos = gameplay.pos;



        if (vib_off == 0) {

            Handheld.Vibrate();
        }



        // For example, a start x of 2.0 gives 1.93 and 2.07.
        shake_left = new Vector3(return_pos.x - 0.07f, return_pos.y, return_pos.z);
		shake_right= new Vector3(return_pos.x + 0.07f, return_pos.y, return_pos.z);
		
		LeanTween.move(gameplay.move, shake_left, 0.005f);

        StartCoroutine(vib());
		

		

        }
		
   IEnumerator vib()
		
        {
		
		yield return new WaitForSeconds(0.005f);
		

		
            LeanTween.move(gameplay.move, shake_right, 0.005f);
			
         yield return new WaitForSeconds(0.005f);  
	
                  LeanTween.move(gameplay.move, shake_left, 0.005f);
				  
				   yield return new WaitForSeconds(0.005f);  
	
                  LeanTween.move(gameplay.move, shake_right, 0.005f);
	
                  
				   yield return new WaitForSeconds(0.005f);
				  
                  LeanTween.move(gameplay.move, return_pos, 0.005f);
	
                  yield return new WaitForSeconds(0.005f);
	
		// Snaps to the saved position in case the last tween has not quite finished.
		gameplay.move.transform.position= return_pos;
		
		
		 gameplay.interact = 0;
         gameplay.locking = 0;
		 
		 obj1.collider1_on();
         gameplay.mouse_active = 0;
		
        }

    public void vibrate_off_on()
    {
        _audio.AudioClipPlay(_audio.clk_sound);

        if (vibra.GetComponent<Toggle>().isOn)
        {
            // The grandchild image shows when vibration is on and the child image when it is off,
            // so only one is enabled at a time.
            vibra.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            vibra.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;

            vib_off = 0;
        }
        else
        {

            vibra.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            vibra.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;

            vib_off = 1;
        }

        // Saved under vibra_int with the same 0/1 meaning.
        PlayerPrefs.SetInt("vibra_int", vib_off);

    }

    public void reverse_vibrate()
    {
        if (vib_off == 0)
        {
            vibra.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;
            vibra.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;

            vibra.GetComponent<Toggle>().isOn = true;
        }
        else
        {

            vibra.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = true;
            vibra.transform.GetChild(0).transform.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Image>().enabled = false;

            vibra.GetComponent<Toggle>().isOn = false;

        }
    }


}
