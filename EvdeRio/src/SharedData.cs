/*
 * A single static instance carrying one settable flag, shared across the app.
 */
namespace EvdeRio
{
    public class SharedData
    {
        public bool IsCalledFromReceipt { get; set; }
        public static SharedData Instance = new SharedData();


    }
}
