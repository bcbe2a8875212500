/*
 * Serializable row types that MenuManager fills from sheet data: upgrade prices and values, buses
 * with price and levels, and reward amounts.
 */
using System;

[Serializable]
public class UPG
{
    public float speedprice, speedval, overclockingprice, overclockingval, manuverprice, manuverval, brakeprice, brakeval;
}

[Serializable]
public class BUS
{
    public string name;
    public int price, speedLvl, controlLvl, acelerationLvl, breakingLvl;
}

[Serializable]
public class AMZ
{
    public int amazRew, misrew;
}
