/*
 * A weapon's firing settings, nested in one class that is copied field by field.
 */
using System;

public class EnemyWeaponProxy : ComponentProxy
{
    public Properties properties = new Properties();

    [Serializable]
    public class Properties
    {
        public float range;
        /// <summary>
        /// FloatRange is a struct, so it is copied and compared whole, not field by field.
        /// </summary>
        public FloatRange inaccuracy;
        public float fireRate;
        public int burstShots;
        public float force;
        public float damage;
        public int maxBullets;
        public float flashTime;
        public int randomShots;
    }
}
