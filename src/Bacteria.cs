/*
 * Handles a click on one spawned bacterium: while visible and not yet squashed, it adds a point to
 * the manager, plays its explosion, shows the remaining count and ends the game at the target.
 */
using UnityEngine;

public class Bacteria : MonoBehaviour
{
    private bool alreadySquashed;
    public bool visible;

    MouthBacteriaItemGameManager gameManager;

    // Use this for initialization
    void Awake()
    {
        alreadySquashed = false;
        // Assumes the bacterium sits under a container whose parent holds the manager, as
        // CreateOneBacteria parents it under rootObjectsForBacterias.
        this.gameManager = this.transform.parent.parent.GetComponent<MouthBacteriaItemGameManager>();
    }

    void OnMouseDown()
    {
        if (this.visible)
        {
            BacteriaClicked();
        }
    }

    public void BacteriaClicked()
    {
        // The flag blocks double counting of one bacterium; the cap ignores clicks once the target
        // is reached.
        if (!alreadySquashed && this.gameManager.points<this.gameManager.pointsForLevelComplete)
        {
            alreadySquashed = true;
            this.gameManager.points++;
            this.transform.GetChild(0).GetComponent<Animator>().Play("ExplosionAnimation", 0, 0.0f);
            SoundManager.PlaySound("BoneMatchedSound");

            this.gameManager.bacteriasNumberHolder.text = (this.gameManager.pointsForLevelComplete - this.gameManager.points).ToString();
            if(this.gameManager.points== this.gameManager.pointsForLevelComplete )
            {
                this.gameManager.GameCompleted();
            }
        }
    }
}
