// Stand-in for the Watermelon toolkit's object pool (Pool, PoolSettings, PoolManager): inactive copies of a prefab handed out and taken back.
using System.Collections.Generic;
using UnityEngine;

namespace Watermelon
{
    public class PoolSettings
    {
        public string name;
        public Pool.PoolType type;
        public Transform objectsContainer;
        public GameObject singlePoolPrefab;
        public int poolSize;
        public bool autoSizeIncrement;
    }

    public class Pool
    {
        public enum PoolType { Single }

        readonly PoolSettings settings;
        readonly List<GameObject> objects = new List<GameObject>();

        public Pool(PoolSettings settings)
        {
            this.settings = settings;
            for (int i = 0; i < settings.poolSize; i++) AddObject();
        }

        GameObject AddObject()
        {
            GameObject copy = settings.objectsContainer != null
                ? Object.Instantiate(settings.singlePoolPrefab, settings.objectsContainer)
                : Object.Instantiate(settings.singlePoolPrefab);
            copy.SetActive(false);
            objects.Add(copy);
            return copy;
        }

        // The first inactive copy; with autoSizeIncrement a new one when all are in use, else null.
        public GameObject GetPooledObject(bool activate = true)
        {
            objects.RemoveAll(o => o == null);
            GameObject found = objects.Find(o => !o.activeSelf);
            if (found == null && settings.autoSizeIncrement) found = AddObject();
            if (found != null && activate) found.SetActive(true);
            return found;
        }

        public void ReturnToPoolEverything(bool resetParent = false)
        {
            objects.RemoveAll(o => o == null);
            foreach (GameObject o in objects)
            {
                if (resetParent) o.transform.SetParent(settings.objectsContainer);
                o.SetActive(false);
            }
        }
    }

    public static class PoolManager
    {
        public static Pool AddPool(PoolSettings settings)
        {
            return new Pool(settings);
        }
    }
}
