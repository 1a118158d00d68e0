/*
 * Data contracts for a notice payload, mapping a delivery cutoff, a reservation end time and a
 * nested alert to their serialized keys.
 */
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
    [DataContract]
    public class Notice
    {
        [DataMember(Name = "NOTICE_DELIVERY_CUTOFF")]
        public string NoticeDeliveryCutoff { get; set; }

        [DataMember(Name = "OAS_ALERT")]
        public OasAlert OasAlert { get; set; }

        [DataMember(Name = "ReservationEndTime")]
        public string ReservationEndTime { get; set; }
    }


    [DataContract]
    public class OasAlert
    {
        /// <summary>
        /// With no Name given, the serialized key is the property name, Message.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        [DataMember(Name = "message_detail")]
        public string MessageDetail { get; set; }
    }
}
