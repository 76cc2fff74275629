/*
 * Spawns ground chunks and enemies as the shared MySystem.x advances. A ground prefab appears each
 * time x passes the next 30-unit mark. After a safe period, enemies are chosen by score and spaced
 * by jianJu plus a random gap that grows with speed. Past score 550, one killer spawns per step of
 * MySystem.bossTimmer.
 */
using UnityEngine;

public class groundSummon : MonoBehaviour
{
    public GameObject ground;
    public float x;
    private float bx;
    public float safeTime;
    public float jianJu;
    public float xx;
    public GameObject killer;
    public GameObject killer2;
    public GameObject killer3;
    private float bxx;
    void Start()
    {
        x = 0;
        bx = MySystem.x;
    }
    private int bBossTimmer = 7;
    void Update()
    {
        // Equivalent to MySystem.x > bx; after the first spawn bx trails the counter x by 30, so
        // one chunk spawns per 30 units travelled.
        if(MySystem.x + 30 - bx > 30)
        {
            bx = x;
            x += 30;
            Instantiate(ground);
        }
        if(safeTime > 0)
        {
            safeTime -= Time.deltaTime;
            bxx = MySystem.x;
            xx = MySystem.x + 30;
        }
        else 
        {
            if (MySystem.x - bxx > jianJu && MySystem.score < 500)
            {
                int a = Random.Range(0, 11);
                bxx = xx;
                // The gap grows with speed: at speed 50 the random part lies from 5.5 up to 15.5.
                xx += jianJu + Random.Range(0 + MySystem.speed * 0.11f, 10 + MySystem.speed * 0.11f);
                if (MySystem.score < 150)
                {
                    Instantiate(killer);
                }
                else if (MySystem.score < 500)
                {
                    // a runs from 0 to 10: values 0 to 3 (4 of 11) give killer2, and above score
                    // 300 values 7 to 10 also add a killer3.
                    if(a < 4)
                    {
                        Instantiate(killer2);
                    }
                    else
                    {
                        Instantiate(killer);
                    }
                    if(MySystem.score > 300 && a > 6)
                    {
                        Instantiate(killer3);
                    }
                    
                }
            }
            // bBossTimmer starts at 7 and rises with each spawn, so one killer spawns per
            // bossTimmer step.
            if(MySystem.score > 550 && MySystem.bossTimmer >= bBossTimmer)
            {
                xx = MySystem.x + 120;
                Instantiate(killer);
                bBossTimmer++;
            }
        }
    }
}
