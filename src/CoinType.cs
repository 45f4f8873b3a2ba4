/*
 * Three currency kinds, numbered by default: PanTao 0, Coin 1, RMB 2.
 */
using UnityEngine;

public enum CoinType
{
    PanTao,
    Coin,
    RMB
}
