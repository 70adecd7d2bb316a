/*
 * Accepts a drag of Flower once the finger is inside the bee sprite's bounds: the flower snaps to
 * flowerPos, straw appears and boy shows happyBoy. Dragging Flower anywhere else does nothing.
 * Dragging any other object, or any tap, reports an error.
 */
using Lean.Touch;
using UnityEngine;

public class Level_39 : BaseLevel {
    public Sprite happyBoy;
    public SpriteRenderer boy;
    public GameObject straw;
    public SpriteRenderer bee;
    public Transform flowerPos;

    public override void onDrag(GameObject obj, LeanFinger finger) {
        if (obj.name.Equals("Flower")) {
            if (bee.bounds.Contains(finger.GetWorldPosition(5f, mainCamera))) {
                obj.transform.position = flowerPos.position;
                straw.SetActive(true);
                boy.sprite = happyBoy;
                AnswerCorrect();
            }
        } else {
            AnswerError(1);
        }
    }

    public override void onTap(GameObject obj, LeanFinger finger) {
        AnswerError(1);
    }

    public override void onSwipe(GameObject obj, LeanFinger finger) {
    }
}
