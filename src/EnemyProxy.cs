/*
 * An enemy's skin, speeds, behaviour flags, distances and attack range, grouped into nested
 * classes that ComponentProxy copies field by field.
 */
using System;
using UnityEngine;

public class EnemyProxy : ComponentProxy
{
    public Material skinMaterial;
    /// <summary>
    /// Each nested object is created here because Copy only fills an existing target object and
    /// skips one that is null.
    /// </summary>
    public Speed _speed = new Speed();
    public Behaviour _behaviour = new Behaviour();
    public Distance _distance = new Distance();
    public Properties _properties = new Properties();

    [Serializable]
    public class Speed
    {
        public float run;
        public float walk;
        public float rotation;
    }

    [Serializable]
    public class Behaviour
    {
        public bool attack;
        public bool explode;
    }

    [Serializable]
    public class Distance
    {
        public float stop;
        public float attack;
        public float follow;
        public float listen;
    }

    [Serializable]
    public class Properties
    {
        public Range attackRange = new Range();
    }

    [Serializable]
    public class Range
    {
        /// <summary>
        /// Three entries by default, but Copy sets a clone of the source array, so its length
        /// follows the copied component.
        /// </summary>
        public float[] value = new float[3];
    }
}
