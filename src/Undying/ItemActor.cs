/*
 * Saved record for a world item, carrying its ItemInfo plus flags for pickup experience, resource
 * counting and whether it has been found.
 */
using System;
using Undying.Item;
using UnityEngine;

namespace Undying
{
    [Serializable]
    public class ItemActor : Undying.Actor.GameActor, IResourcePoint
    {
        public ItemInfo itemInfo;
        public bool pickAddExp;
        public bool notIncludedInResourceInfo;
        public bool isFound;
        /// <summary>
        /// The stored field is inverted, so its default false means an untouched item is included.
        /// </summary>
        public bool IncludedInResourceInfo => !notIncludedInResourceInfo;
    }
}
