using UnityEngine;

namespace UnitSpligForce
{
    public class LoadMonetizationSettings : MonoBehaviour
    {
        public void stopAll()
        {
            throw new System.NotImplementedException();
        }
    }
}
