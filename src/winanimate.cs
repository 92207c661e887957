/*
 * Plays a staged card layout animation on the cards that obj (a cardgen) exposes in
 * card_array_tmp_first. win_check starts the win2 coroutine. win2 first stacks every card in the
 * array as a small visible pile at one local point. After one second it uses LeanTween to send
 * cards 0 through 44 to fixed local positions and z rotations, one after another, so the array
 * must hold at least 45 cards. Timing comes only from WaitForSeconds between the tween calls, so
 * later cards start while earlier ones may still be moving.
 */
using System.Collections;
using UnityEngine;

public class winanimate : MonoBehaviour
{
	/// <summary>
	/// Source of the card GameObjects. Being public, it is normally assigned in the Unity
	/// Inspector; if it is null, win2 fails on its first access.
	/// </summary>
	public cardgen obj;

	public GameObject parent1, parent2;

	/// <summary>
	/// Entry point. StartCoroutine ties the sequence to this MonoBehaviour, so disabling or
	/// destroying its GameObject stops it mid-way. A second call while one is running starts a
	/// parallel coroutine that tweens the same cards.
	/// </summary>
	public void win_check()
	{
		StartCoroutine(win2());
	}

	/// <summary>
	/// Total run time is about 10.21 s: a 1 s pause, 34 waits of 0.1 s after cards 0 to 33, waits
	/// of 0.08, 0.08, 0.05, 0.05 and 0.05 s after cards 34 to 38, five 0.1 s waits after cards 39
	/// to 43, then 5 s after card 44. Card 44's tween therefore starts at 5.21 s.
	/// </summary>
	IEnumerator win2()
	{

		// Loops over the whole array, so cards past index 44 are also shown and stacked, but only
		// indices 0 to 44 are tweened below.
		for (int i = 0; i < obj.card_array_tmp_first.Length; i++)
		{
			// Makes each card visible even if it was hidden earlier.
			obj.card_array_tmp_first[i].SetActive(true);
			// Shrinks x and y to 0.4 before any movement, and the tweens never change scale.
			obj.card_array_tmp_first[i].transform.localScale = new Vector3(.4f, .4f, 0);
			// Every card gets the same local point, so cards that share a parent sit on one pile.
			obj.card_array_tmp_first[i].transform.localPosition = new Vector3(590, 183.4f, 0);
			// Sets the world rotation to identity. Each rotateLocal below then starts from zero
			// whenever the parent itself is unrotated.
			obj.card_array_tmp_first[i].transform.rotation = Quaternion.Euler(0, 0, 0);

			// Under a Unity UI parent, later siblings draw on top, so the highest index ends up on
			// top of the pile and later-placed cards overlap earlier ones.
			obj.card_array_tmp_first[i].transform.SetSiblingIndex(i);
		}
		// Holds the pile on screen for one second before the layout starts.
		yield return new WaitForSeconds(1);
		// Each move and rotate pair runs for 0.1 s and tweens toward an absolute target, not an
		// offset. Positive z angles tilt counter-clockwise; card 0 ends at (-304, 653) tilted
		// 31.62 degrees.
		LeanTween.moveLocal(obj.card_array_tmp_first[0], new Vector3(-304, 653, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[0], new Vector3(0, 0, 31.62f), .1f);

		// This wait equals the 0.1 s tween length, so card 0 arrives just as card 1 begins. The
		// same pattern repeats up to card 33.
		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[1], new Vector3(-287, 624, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[1], new Vector3(0, 0, 32.68f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[2], new Vector3(-216.3f, 649.7f, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[2], new Vector3(0, 0, -36.1f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[3], new Vector3(-237.3f, 623.3f, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[3], new Vector3(0, 0, -36.91f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[4], new Vector3(-264.6f, 576, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[4], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[5], new Vector3(-265f, 529, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[5], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[6], new Vector3(-107, 636, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[6], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[7], new Vector3(-107, 579, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[7], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[8], new Vector3(-107, 536, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[8], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		// A z angle of -90 turns this card sideways, across the upright cards 6 to 8 next to it.
		// Cards 13 and 17 do the same.
		LeanTween.moveLocal(obj.card_array_tmp_first[9], new Vector3(-52, 526, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[9], new Vector3(0, 0, -90), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[10], new Vector3(-13, 540, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[10], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[11], new Vector3(-12, 579, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[11], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[12], new Vector3(-12, 636, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[12], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[13], new Vector3(-60, 648, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[13], new Vector3(0, 0, -90), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[14], new Vector3(95, 635.9f, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[14], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[15], new Vector3(95, 579, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[15], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[16], new Vector3(95f, 535.9f, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[16], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[17], new Vector3(150, 526, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[17], new Vector3(0, 0, -91), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[18], new Vector3(190, 540, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[18], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[19], new Vector3(190, 579, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[19], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[20], new Vector3(190, 635.9f, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[20], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		// From card 21 on, targets have y values between 288 and 398. That is a separate row below
		// cards 0 to 20, which land between 526 and 653.
		LeanTween.moveLocal(obj.card_array_tmp_first[21], new Vector3(-331, 398, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[21], new Vector3(0, 0, 20.5f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[22], new Vector3(-314, 354, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[22], new Vector3(0, 0, 21.64f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[23], new Vector3(-288, 295, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[23], new Vector3(0, 0, 24.1f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[24], new Vector3(-264, 304, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[24], new Vector3(0, 0, -20.36f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[25], new Vector3(-251, 336, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[25], new Vector3(0, 0, -21.74f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[26], new Vector3(-219, 337, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[26], new Vector3(0, 0, 28.47f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[27], new Vector3(-197, 295, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[27], new Vector3(0, 0, 29.78f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[28], new Vector3(-174, 298, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[28], new Vector3(0, 0, -24.63f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[29], new Vector3(-154, 347, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[29], new Vector3(0, 0, -24.33f), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[30], new Vector3(-134, 389, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[30], new Vector3(0, 0, -24.25f), .1f);

		yield return new WaitForSeconds(.1f);


		// Cards 31 to 33 share x = -18 and stack vertically with no tilt, stepping y down 386,
		// 340, 297.
		LeanTween.moveLocal(obj.card_array_tmp_first[31], new Vector3(-18, 386, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[31], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[32], new Vector3(-18, 340, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[32], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[33], new Vector3(-18, 297, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[33], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		// Cards 34 to 37 share x = 107 but climb upward in y (291, 325, 362, 392), the opposite
		// order to the column just before.
		LeanTween.moveLocal(obj.card_array_tmp_first[34], new Vector3(107, 291, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[34], new Vector3(0, 0, 0), .1f);

		// Here the wait drops to 0.08 s, shorter than the 0.1 s tween, so card 35 starts while
		// card 34 is still 0.02 s from its target.
		yield return new WaitForSeconds(.08f);


		LeanTween.moveLocal(obj.card_array_tmp_first[35], new Vector3(107, 325, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[35], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.08f);


		LeanTween.moveLocal(obj.card_array_tmp_first[36], new Vector3(107, 362, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[36], new Vector3(0, 0, 0), .1f);

		// With a 0.05 s wait, cards 36, 37 and 38 each start halfway through the previous card's
		// tween.
		yield return new WaitForSeconds(.05f);


		LeanTween.moveLocal(obj.card_array_tmp_first[37], new Vector3(107, 392, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[37], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.05f);


		// Cards 38 to 40 all take -140 degrees and step diagonally by roughly (+35, -40) each,
		// forming a slanted line.
		LeanTween.moveLocal(obj.card_array_tmp_first[38], new Vector3(131, 389, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[38], new Vector3(0, 0, -140), .1f);

		yield return new WaitForSeconds(.05f);


		LeanTween.moveLocal(obj.card_array_tmp_first[39], new Vector3(165, 349, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[39], new Vector3(0, 0, -140), .1f);

		// Waits return to 0.1 s, so tweens stop overlapping for cards 39 to 44.
		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[40], new Vector3(200, 308, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[40], new Vector3(0, 0, -140), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[41], new Vector3(228, 288, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[41], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[42], new Vector3(229, 334, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[42], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[43], new Vector3(229, 373, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[43], new Vector3(0, 0, 0), .1f);

		yield return new WaitForSeconds(.1f);


		LeanTween.moveLocal(obj.card_array_tmp_first[44], new Vector3(228, 396, 0), .1f);
		LeanTween.rotateLocal(obj.card_array_tmp_first[44], new Vector3(0, 0, 0), .1f);

		// The 2 s and 3 s waits run back to back for a 5 s hold after the last card. Nothing
		// follows, so the coroutine simply ends and the cards stay where the tweens left them.
		yield return new WaitForSeconds(2);

		yield return new WaitForSeconds(3);
	}

}
