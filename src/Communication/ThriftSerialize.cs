/*
 * Converts Thrift objects to and from byte arrays with the compact protocol over in-memory
 * streams. Serialize writes a TBase out and copies the bytes, while DeSerialize fills a
 * caller-supplied TBase in place; both block on Thrift's async calls.
 */
using System.IO;
using System.Threading;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport.Client;

using TCompactProtocol = Thrift.Protocol.TCompactProtocol;

namespace Communication
{
    /// <summary>
    /// thrift序列化
    /// </summary>
    public class ThriftSerialize
    {



        /// <summary>
        /// 序列化消息
        /// </summary>
        /// <param name="tbase">消息</param>
        public static byte[] Serialize(TBase tbase)
        {
            if (tbase == null)
            {
                // Null input yields null, not an empty array.
                return null;
            }
            using (var stream = new MemoryStream(64))
            {
                // The transport gets only an output stream, since nothing is read here.
                TStreamTransport transport = new TStreamTransport(null, stream, new TConfiguration());
                TProtocol protocol = new TCompactProtocol(transport);
                // Wait blocks the caller; any write failure surfaces as an AggregateException.
                tbase.WriteAsync(protocol, CancellationToken.None).Wait();

                var ret = new byte[stream.Length];
                // Writing leaves the position at the end; without rewinding, Read would copy
                // nothing.
                stream.Position = 0;
                stream.Read(ret, 0, ret.Length);
                return ret;
            }
        }




        /// <summary>
        /// 反序列话消息
        /// </summary>
        public static void DeSerialize(TBase tbase, byte[] bytes)
        {
            if (tbase == null || bytes == null)
            {
                // Returns silently, leaving tbase unchanged.
                return;
            }
            using (var stream = new MemoryStream(64))
            {
                stream.Write(bytes, 0, bytes.Length);
                // Rewind so the protocol reads from the first byte.
                stream.Position = 0;
                var trans = new TStreamTransport(stream, null, new TConfiguration());
                var pro = new TCompactProtocol(trans);
                // Populates the caller's tbase rather than returning a new object.
                tbase.ReadAsync(pro, CancellationToken.None).Wait();

            }


        }


    }
}
