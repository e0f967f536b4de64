 //2차원 대포알 테스트(화살이 목표물 적중함)
using UnityEngine;
using System.Collections;

public class testProjection : MonoBehaviour

{
   public Transform Target;
   public float flightDuration;
   public float firingAngle = 45.0f;
   public float gravity = 8.0f;

    // Use this for initialization
    void Start()
    {
       StartCoroutine(SimulateProjectile());
    }

    void Update()
    {
    }

    /// <summary>
    /// Velocity comes from the range formula with a fixed distance of 2: at 45 degrees and gravity
    /// 8, sin 90° is 1, so the value is 16, and its square root of 4 gives Vx and Vy of about 2.83.
    /// </summary>
    protected IEnumerator SimulateProjectile()
    {
       float target_Distance = 2.0f;
       float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

       float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
       float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

       float elapse_time = 0;
		float fSpeed = 0.3f;
        	while (elapse_time < flightDuration)
        	{
 	            Debug.Log(Vy);
            		// fSpeed adds a short lift: 0.3 on the first frame, 0.05 on the second, then 0
            		// after it is clamped.
            		transform.Translate(0, (Vy - (gravity * elapse_time))*Time.deltaTime + fSpeed,-Vx*Time.deltaTime );
					fSpeed -= 0.25f;
					if(fSpeed <= 0)
						fSpeed = 0;
       	    		elapse_time += Time.deltaTime;
			yield return null;
        	}
		yield return null;
	}
}
