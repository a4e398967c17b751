/*
 * Describes an error payload whose fields map to the JSON keys type, state, code, message,
 * extra_info and request_id. Json.NET and the data contract serializer honour these attributes, so
 * the property names in C# can differ from the wire names.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace MelbeNex_2010.JsonModel
{
    /// <summary>
    /// With DataContract in place only members marked DataMember are read or written, and each one
    /// under its Name value.
    /// </summary>
    [DataContract]
    public class ErrorJson
    {
        private string _Types;
        [DataMember(Name = "type")]
        public string Types
        {
            get { return _Types; }
            set { _Types = value; }
        }


        private int _NetState;
        /// <summary>
        /// The state key must hold a JSON number, because it binds to an int; a missing key leaves
        /// it 0.
        /// </summary>
        [DataMember(Name = "state")]
        public int NetState
        {
            get { return _NetState; }
            set { _NetState = value; }
        }

        private string _Code;
        [DataMember(Name = "code")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Message;
        [DataMember(Name = "message")]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }


        private string _Extra_info;
        [DataMember(Name = "extra_info")]
        public string Extra_info
        {
            get { return _Extra_info; }
            set { _Extra_info = value; }
        }


        private string _Request_Id;
        [DataMember(Name = "request_id")]
        public string Request_Id
        {
            get { return _Request_Id; }
            set { _Request_Id = value; }
        }
    }

}
