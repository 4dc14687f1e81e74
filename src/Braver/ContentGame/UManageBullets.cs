/*
 * Owns bullet creation and the shared domain.bullets list. Generate spawns a bullet under the
 * bullet folder, gives it its starting force and records it. The other methods remove, destroy,
 * start or stop the listed bullets. Remove only drops the list entry and leaves the object alive.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame
{
  public class UManageBullets : UnitUseCase<ContentGame>
  {
    public void Generate(Vector3 position, Vector3 direction)
    {
      var behaviour = domain.Behaviour;
      var normalBullet = GameObject.Instantiate ( behaviour.prefabNormalBullet, behaviour.transformBulletFolder );
      normalBullet.transform.position = position;

      var bullet = normalBullet.GetComponent<Bullet>();
      bullet.SetInitForce(direction);

      domain.bullets.Add(bullet);
    }


    public void Remove(Bullet bullet)
    {
      domain.bullets.Remove(bullet);
    }

    public void RemoveAll()
    {
      for (int i = domain.bullets.Count - 1; i >= 0; i--)
      {
        GameObject.Destroy(domain.bullets[i].gameObject);
      }
      // Clearing after the loop leaves no reference to a destroyed bullet in the list.
      domain.bullets.Clear();
    }

    public void Start()
    {
      for (int i = 0; i < domain.bullets.Count; i++)
      {
        domain.bullets[i].StartToMove();
      }
    }

    public void Stop()
    {
      for (int i = 0; i < domain.bullets.Count; i++)
      {
        domain.bullets[i].StopToMove();
      }
    }
  }
}
