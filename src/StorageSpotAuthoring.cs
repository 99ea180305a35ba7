using Service.Character;
using UnityEngine;
using BehaviorDesigner.Runtime;
using CombatSystem;
using CommonDataModel.StoryVariables;
using DG.Tweening;
using HealthSystem;
using Undying.Actor;
using Undying.AI;
using Undying.AI.Service;
using UnityAtoms;
using UnityAtoms.BaseAtoms;
using UnityEngine.Events;

public class StorageSpotAuthoring : MonoBehaviour
{
    [SerializeField] GameObject contentObj;
    public GameObject ContentObj => contentObj ? contentObj : null;

    /// <summary>
    /// Hands contentObj to a BehaviorTree variable named "ContentObj" when both exist.
    /// </summary>
    void Start()
    {
        BehaviorTree bt = GetComponent<BehaviorTree>();
        if (bt == null)
        {
            return;
        }
        
        // Skipped when unset, so the tree keeps its own default value.
        if(contentObj)
            bt.SetVariableValue("ContentObj", contentObj ? contentObj : null);
    }
}
