/*
 * Runs the mouth-bacteria minigame. StartGame clears earlier bacteria and starts a
 * self-rescheduling Invoke chain in which each CreateOneBacteria call spawns a random prefab at a
 * random point between two marker objects and schedules the next call. Bacteria components raise
 * points and call GameCompleted on reaching pointsForLevelComplete, which stops spawning, squashes
 * the remaining bacteria and marks the subitem and parent item done, feeding phase progress in
 * LevelManager. OnEnable replays the done marks when the panel is shown again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MouthBacteriaItemGameManager : MonoBehaviour {

    public GameObject[] bacterias;
    public GameObject rootObjectsForBacterias;
    public float maxBacteriaCreationTime;
    public float minBacteriaCreationTime;
    public float maxBacteriaAnimationSpeed;
    public float minBacteriaAnimationSpeed;
    public GameObject topLeftBorderForBacteriaCreation;
    public GameObject bottomRightBorderForBacteriaCreation;
    public float pointsForLevelComplete;
    public float points;
    public HoldItemOverItem parentItem;
    public GameObject subitem; //used to put in check mark also it indicate staus of the item
    public Text bacteriasNumberHolder;
    public GameObject checkMark;
    public GameObject closeButtonFinishedAnimationHolder;

    public MouthBacteriaItemGameManager gameManager;

    public HoldItemOverItem item1;
    public HoldItemOverItem item2;

    	// Use this for initialization
	void Awake () {
        this.points = 0;
        if (GlobalVariables.removeAdsOwned)
        {
            // With ads removed, the close button's container is moved to a fixed anchored
            // position.
            this.closeButtonFinishedAnimationHolder.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-57, -55);
        }

        // The public gameManager field refers back to this instance.
        gameManager = this;
    }

    void OnEnable()
    {
        // Reopening after completion replays the check mark from its first frame.
        if(this.points>=this.pointsForLevelComplete)
        {
            this.checkMark.GetComponent<Animator>().Play("ItemDoneAnimation", 0, 0.0f);
        }
        if(this.item1.CheckIfAllItemsAreFinished())
        {
            this.item1.finishedUsingItemMarkHolder.GetComponent<Animator>().Play("ItemDoneAnimation");
        }
        if(this.item2.CheckIfAllItemsAreFinished())
        {
            this.item2.finishedUsingItemMarkHolder.GetComponent<Animator>().Play("ItemDoneAnimation");
        }
    }

    public void StartGame()
    {
         StartCoroutine(StartGameCoroutine());
    }

    IEnumerator StartGameCoroutine()
    {
        yield return new WaitForSeconds(0.1f);
        for(int i=0;i<this.rootObjectsForBacterias.transform.childCount;i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // this loop and every child is visited.
            Destroy(this.rootObjectsForBacterias.transform.GetChild(i).gameObject);
        }
        // Cancelling any pending call keeps a restart from running two spawn chains at once.
        this.CancelInvoke("CreateOneBacteria");
        yield return new WaitForSeconds(1.0f);

        // The first spawn lands 0 to 1 s after the one-second pause, so 1.1 to 2.1 s after
        // StartGame.
        float randomTime = Random.Range(0f, 1f);
        Invoke("CreateOneBacteria", randomTime);
    }

    public void CreateOneBacteria()
    {
        // X and Y are drawn between the anchored positions of the two border markers; the float
        // Random.Range accepts either order of bounds.
        float randomNewBacteriaPositionX = Random.Range(this.topLeftBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition.x, this.bottomRightBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition.x);
        float randomNewBacteriaPositionY = Random.Range(this.topLeftBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition.y, this.bottomRightBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition.y);
        Vector2 newBacteriaPosition = new Vector2(randomNewBacteriaPositionX, randomNewBacteriaPositionY);

        // The integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1.
        int randomIndex = Random.Range(0, this.bacterias.Length);

        GameObject newBacteria = Instantiate(this.bacterias[randomIndex], newBacteriaPosition, this.bacterias[randomIndex].transform.rotation, this.rootObjectsForBacterias.transform) as GameObject;
        // Parent, scale and anchoredPosition are set again because Instantiate treats the position
        // as world space, while the random point is in anchored UI coordinates.
        newBacteria.transform.SetParent(this.rootObjectsForBacterias.transform);
        newBacteria.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        newBacteria.GetComponent<RectTransform>().anchoredPosition = newBacteriaPosition;

        // Each bacterium jumps at its own pace, e.g. anywhere from 0.8x to 1.2x with bounds of 0.8
        // and 1.2.
        float animationSpeed = Random.Range(this.minBacteriaAnimationSpeed, this.maxBacteriaAnimationSpeed);
        newBacteria.transform.GetChild(0).GetComponent<Animator>().speed = animationSpeed;

        newBacteria.transform.GetChild(0).GetComponent<Animator>().Play("MouthBacteriaJump", 0, 0.0f);
        float nextTime = Random.Range(this.minBacteriaCreationTime, this.maxBacteriaCreationTime);
        // Each call schedules the next, so spawning continues until StartGame or GameCompleted
        // cancels it.
        Invoke("CreateOneBacteria", nextTime);
    }

    public void GameCompleted()
    {
        Debug.Log("Game Compelted zove: " + this.transform.parent.name);
        this.CancelInvoke("CreateOneBacteria");
        StartCoroutine(GameCompletedCoroutine());
    }
    
    IEnumerator GameCompletedCoroutine()
    {
        for(int i = 0;i<this.rootObjectsForBacterias.transform.childCount;i++)
        {
            Transform child = this.rootObjectsForBacterias.transform.GetChild(i);
            // Only children tagged "Bacteria" get the squash animation.
            if(child.tag == "Bacteria")
            {
                child.GetChild(0).GetComponent<Animator>().speed = 1;
                // The animated child is moved to its own first child's local position before the
                // squash animation plays at normal speed.
                child.GetChild(0).GetComponent<RectTransform>().localPosition = child.GetChild(0).GetChild(0).GetComponent<RectTransform>().localPosition;
                child.GetChild(0).GetComponent<Animator>().Play("MouthBacteriaSquashed", 0, 0.0f);
            }
        }

        Debug.Log("Game finished!");
        // Every entry of the subitem's itemsDone list is set to true.
        for (int i = 0; i < this.subitem.GetComponent<HoldItemOverItem>().itemsDone.Count; i++)
        {
            this.subitem.GetComponent<HoldItemOverItem>().itemsDone[i] = true;
        }
        this.checkMark.GetComponent<Animator>().Play("ItemDoneAnimation", 0, 0.0f);
        // The parent item is marked only once all its subitems are done; if that finishes the
        // parent, the current phase's completed-quest count rises by one, the done mark and close
        // button appear, and particles play when the whole phase is finished.
        if (this.subitem.GetComponent<HoldItemOverItem>().CheckIfAllSubitemsAreDone())
        {
            for (int i = 0; i < this.parentItem.itemsDone.Count; i++)
            {
                this.parentItem.itemsDone[i] = true;
            }
            if (this.parentItem.CheckIfAllItemsAreFinished())
            {
                LevelManager.levelManager.phaseQuestsCompleted[LevelManager.levelManager.currentPhase]++;
                this.parentItem.finishedUsingItemMarkHolder.GetComponent<Animator>().Play("ItemDoneAnimation", 0, 0.0f);
                this.closeButtonFinishedAnimationHolder.transform.parent.gameObject.SetActive(true);
                this.closeButtonFinishedAnimationHolder.SetActive(true);

                
                    if (LevelManager.levelManager.CheckIfPhaseIsFinished())
                    {
                        LevelManager.levelManager.successParticleHolder.GetComponent<ParticleSystem>().Play();
                    }

                
            }
        }

        // The coroutine ends after this 0.45 s wait; nothing runs after it.
        yield return new WaitForSeconds(0.45f);
    }
}
