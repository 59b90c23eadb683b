using UnityEngine;

/// <summary>
/// Counts the quests completed in each phase of the level; a phase is finished once its count
/// reaches phaseQuestsCount.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager levelManager;

    public int currentPhase;
    public int[] phaseQuestsCount;
    public int[] phaseQuestsCompleted;
    public GameObject successParticleHolder;

    void Awake()
    {
        levelManager = this;
    }

    public bool CheckIfPhaseIsFinished()
    {
        return phaseQuestsCompleted[currentPhase] >= phaseQuestsCount[currentPhase];
    }
}
