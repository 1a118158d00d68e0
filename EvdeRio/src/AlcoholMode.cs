/*
 * Names a step of the alcohol flow: age verification, address or timeslot.
 */
namespace EvdeRio
{
    public enum AlcoholMode
    {
        AgeVerify,
        Address,
        Timeslot,
    }
}
