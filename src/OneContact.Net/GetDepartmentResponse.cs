/*
 * Maps the XML reply to a department query onto nested classes through YAXLib attributes, and
 * turns a reply string into objects with one static call. The root message element holds a user
 * header and a body, and the repeated departs elements in the body fill the Departs array in
 * document order.
 */
using YAXLib;

namespace OneContact.Net
{
    [YAXSerializeAs("message")]
    public class GetDepartmentResponse
    {
        public class MessageUser
        {
            [YAXSerializeAs("time")]
            public string Time { get; set; }
            [YAXSerializeAs("command")]
            public string Command { get; set; }
            [YAXSerializeAs("isresult")]
            public byte Isresult { get; set; }
            /// <summary>
            /// The value is read as a number, so text such as 01200000000 becomes 1200000000, which
            /// fits under the uint limit of 4294967295.
            /// </summary>
            [YAXSerializeAs("mobilecode")]
            public uint Mobilecode { get; set; }
            [YAXSerializeAs("type")]
            public string Type { get; set; }
            [YAXSerializeAs("business")]
            public string Business { get; set; }
            [YAXSerializeAs("serialid")]
            public int Serialid { get; set; }
        }

        public class MessageBody
        {
            [YAXSerializeAs("count")]
            public byte Count { get; set; }
            [YAXSerializeAs("current")]
            public byte Current { get; set; }
            [YAXSerializeAs("result")]
            public byte Result { get; set; }
            [YAXSerializeAs("cause")]
            public string Cause { get; set; }
            /// <summary>
            /// The departs items sit straight under body with no wrapping element, so each departs
            /// child becomes one array entry; the nested class's own name attribute gives the
            /// element name of each item.
            /// </summary>
            [YAXSerializeAs("departs")]
            [YAXCollection(YAXCollectionSerializationTypes.RecursiveWithNoContainingElement)]
            public MessageBodyDeparts[] Departs { get; set; }
        }

        [YAXSerializeAs("departs")]
        public class MessageBodyDeparts
        {
            [YAXSerializeAs("companyId")]
            public uint CompanyId { get; set; }
            [YAXSerializeAs("departId")]
            public uint DepartId { get; set; }
            [YAXSerializeAs("departVasId")]
            public uint DepartVasId { get; set; }
            [YAXSerializeAs("departLevel")]
            public byte DepartLevel { get; set; }
            [YAXSerializeAs("departName")]
            public string DepartName { get; set; }
            [YAXSerializeAs("parentDepart")]
            public string ParentDepart { get; set; }
            [YAXSerializeAs("orderNo")]
            public byte OrderNo { get; set; }
        }

        [YAXSerializeAs("user")]
        public MessageUser User { get; set; }

        [YAXSerializeAs("body")]
        public MessageBody Body { get; set; }

        public static GetDepartmentResponse Parse(string xml)
        {
            // DoNotThrow asks YAXLib not to raise exceptions on bad input; the as cast then yields
            // null when the result is not a GetDepartmentResponse.
            var serializer = new YAXSerializer(typeof(GetDepartmentResponse), YAXExceptionHandlingPolicies.DoNotThrow);
            return serializer.Deserialize(xml) as GetDepartmentResponse;
        }
    }
}
