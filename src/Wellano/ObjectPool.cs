/*
 * Keeps reusable copies of a template GameObject, which wait inactive under the pool's own
 * transform in availableObjectList. CheckOut moves a copy under a caller's parent, resets it to
 * the template's local transform and activates it. The copy is tracked in objectList until Return
 * sends it back. With autoResize set, an empty pool instantiates a fresh copy instead; that copy
 * joins the free list once returned, so the pool grows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Wellano
{
    /// <summary>
    /// オブジェクトプールのクラスです.
    /// </summary>
    public class ObjectPool
    {
        private Transform transformPool = null;
        private GameObject gameObjectTemplate = null;
        private Transform transformTemplate = null;
        private int poolSize = 0;
        private bool autoResize = false;
        private List<GameObject> objectList = null;

        private List<GameObject> availableObjectList = null;

        public ObjectPool(GameObject gameObjectPool, GameObject gameObjectTemplate, int poolSize, bool autoResize)
        {
            transformPool = gameObjectPool.transform;
            
            this.gameObjectTemplate = gameObjectTemplate;
            transformTemplate = gameObjectTemplate.transform;

            this.poolSize = poolSize;
            this.autoResize = autoResize;

            objectList = new List<GameObject>();
            availableObjectList = new List<GameObject>();

            ConstructPool();
        }

        private void ConstructPool()
        {
            // A poolSize of zero or less creates no copies; such a pool hands out objects only
            // when autoResize is set.
            for (int i = 0; i < poolSize; i++)
            {
                GameObject gameObject = GameObject.Instantiate(gameObjectTemplate, transformPool);

                gameObject.SetActive(false);

                availableObjectList.Add(gameObject);
            }
        }

        public GameObject CheckOut(Transform transformParent)
        {
            GameObject gameObjectResult = null;
            if (availableObjectList.Count > 0)
            {
                gameObjectResult = availableObjectList[0];

                gameObjectResult.transform.SetParent(transformParent);

                // SetParent keeps the world pose by default, so the local values are reset to the
                // template's own to place the copy as a fresh instance would be.
                gameObjectResult.transform.localPosition = transformTemplate.localPosition;
                gameObjectResult.transform.localRotation = transformTemplate.localRotation;
                gameObjectResult.transform.localScale = transformTemplate.localScale;

                gameObjectResult.SetActive(true);

                availableObjectList.RemoveAt(0);

                objectList.Add(gameObjectResult);
            }
            else if (autoResize)
            {
                gameObjectResult = GameObject.Instantiate(gameObjectTemplate, transformParent);

                gameObjectResult.SetActive(true);

                objectList.Add(gameObjectResult);
            }

            // Null when no copy is free and autoResize is off.
            return gameObjectResult;
        }

        public void Return(GameObject gameObject)
        {
            // Remove fails for objects this pool did not hand out, or has already taken back, so
            // those are left untouched.
            if (objectList.Remove(gameObject))
            {
                gameObject.SetActive(false);

                gameObject.transform.SetParent(transformPool);

                availableObjectList.Add(gameObject);
            }
        }

        public void ReturnAll()
        {
            // Walks backwards because each Return removes the current entry from objectList.
            for (int i = objectList.Count - 1; i >= 0; i--)
            {
                Return(objectList[i]);
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < objectList.Count; i++)
            {
                GameObject.Destroy(objectList[i]);
            }

            objectList.Clear();

            for (int i = 0; i < availableObjectList.Count; i++)
            {
                GameObject.Destroy(availableObjectList[i]);
            }

            availableObjectList.Clear();
        }

        public int ActiveObjectCount()
        {
            return objectList.Count;
        }

        public int AvailableObjectCount()
        {
            return availableObjectList.Count;
        }
    }
}
