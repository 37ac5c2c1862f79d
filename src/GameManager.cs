/*
 * Sets a static Instance and the isGameStart flag on Awake, and spawns CoinParticle copies at the
 * positions asked for.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; set; }
    public static bool isGameStart;

    public GameObject CoinParticle;

    private void Awake()
    {
        Instance = this;
        isGameStart = true;
    }

    public void GenCoinParticle(Vector3 position)
    {
        Instantiate(CoinParticle, position, Quaternion.identity);
    }
}
