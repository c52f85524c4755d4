using System.Collections;
using UnityEngine;

namespace UnitSpligForce
{
    /// <summary>
    /// Loads the game's default ad slots into AdCentral when it starts. CascadeForceMode stops it
    /// so that a forced ad source is not overwritten.
    /// </summary>
    public class LoadMonetizationSettings : MonoBehaviour
    {
        [SerializeField]
        private string defaultAdSlots = "DefaultAdSlots";

        private void Start()
        {
            StartCoroutine(LoadDefaultAdSlots());
        }

        private IEnumerator LoadDefaultAdSlots()
        {
            // The slots are read a frame after start; until then, or when stopped first, AdCentral
            // keeps the slots it has.
            yield return null;
            TextAsset json = Resources.Load(defaultAdSlots) as TextAsset;
            AdCentral.LoadJsonAdSlots(AdCentral.JsonSource.Default, json.text);
        }

        public void stopAll()
        {
            StopAllCoroutines();
        }
    }
}
