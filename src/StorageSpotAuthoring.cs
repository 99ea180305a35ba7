/*
 * At Start, hands the configured content object to the sibling BehaviorTree's "ContentObj"
 * variable. It does nothing when there is no tree or no content.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using DG.Tweening;
using Undying.Actor;
using UnityAtoms;
using UnityAtoms.BaseAtoms;
using UnityEngine.Events;

public class StorageSpotAuthoring : MonoBehaviour
{
    [SerializeField] GameObject contentObj;
    /// <summary>
    /// Unity's overloaded truth test turns a destroyed object into a real null for callers.
    /// </summary>
    public GameObject ContentObj => contentObj ? contentObj : null;

    void Start()
    {
        BehaviorTree bt = GetComponent<BehaviorTree>();
        if (bt == null)
        {
            return;
        }
        
        if(contentObj)
            bt.SetVariableValue("ContentObj", contentObj);
    }
}
