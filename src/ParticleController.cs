/*
 * Plays particle effects from pools at a given position. Each distinct prefab gets its own pool,
 * created on first use and kept in a static dictionary keyed by that prefab. An instance that is
 * played is restarted in place and then switched off by a coroutine after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Watermelon;


public class ParticleController : Singleton<ParticleController>
{
    [SerializeField]
    private ParticleDefine particleDefine;

    private static Dictionary<ParticleSystem, Pool> particlePool = new Dictionary<ParticleSystem, Pool>();

    public static ParticleDefine ParticleDefine => Instance.particleDefine;

    public static void Play(ParticleSystem particle, Vector3 position, float duration = 3f)
    {
        if (!particlePool.TryGetValue(particle, out Pool pool))
        {
            // New pools start with one object and have autoSizeIncrement set.
            pool = PoolManager.AddPool(new PoolSettings
            {
                autoSizeIncrement = true,
                objectsContainer = null,
                poolSize = 1,
                type = Pool.PoolType.Single,
                singlePoolPrefab = particle.gameObject,
                name = particle.name
            });
            particlePool.Add(particle, pool);
        }

        ParticleSystem particleSystem = pool.GetPooledObject(true).GetComponent<ParticleSystem>();
        particleSystem.transform.position = position;
        // Stop and Clear before Play reset an instance that is reused while still emitting, so old
        // particles do not linger.
        particleSystem.Stop();
        particleSystem.Clear();
        particleSystem.Play();
        // Static methods cannot start coroutines, so the singleton instance runs it; the default
        // delay is 3 seconds.
        Instance.StartCoroutine(Hide(particleSystem.transform, duration));
    }

    public static IEnumerator Hide(Transform particle, float duration)
    {
        yield return new WaitForSeconds(duration);
        particle.gameObject.SetActive(false);
    }
}
