/*
 * Defines a data contract holding one client's status; the six marked properties are serialized by
 * name, for example to JSON through DataContractJsonSerializer.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.ServiceProcess;

namespace RemoteNotification.Service
{
    [DataContract]
    public class ClientStatusJson
    {
        [DataMember]
        public String ClientID { get; set; }

        [DataMember]
        public Int32 ResultCode { get; set; }

        /// <summary>
        /// Dates are kept as plain strings, so nothing here parses or checks their format.
        /// </summary>
        [DataMember]
        public String BackupCompleteDate { get; set; }

        [DataMember]
        public String OSVersion { get; set; }

        [DataMember]
        public String DateOfLatestWarning { get; set; }

        [DataMember]
        public String HostName { get; set; }
    }
}
