/*
 * Round-trips a hand-written Thrift struct through ThriftSerialize and pins the exact compact
 * bytes it produces. Greeting writes fields 1 and 2 in order and reads them back by id, so
 * WriteAsync and ReadAsync must agree on ids and types. The test also covers null input on both
 * sides: serializing null gives null, and deserializing null bytes leaves the target's fields as
 * they were.
 */
using System.Threading;
using System.Threading.Tasks;
using Communication;
using Thrift.Protocol;
using Thrift.Protocol.Entities;
using Thrift.Protocol.Utilities;
using Xunit;

public class ThriftSerializeTests
{
    /// <summary>A caller's message: an id and a text.</summary>
    class Greeting : TBase
    {
        public int Id;
        public string Text;

        /// <summary>
        /// The field stop before the struct end writes the closing 0x00 byte that the expected
        /// array ends with.
        /// </summary>
        public async Task WriteAsync(TProtocol oprot, CancellationToken cancellationToken)
        {
            await oprot.WriteStructBeginAsync(new TStruct("Greeting"), cancellationToken);
            await oprot.WriteFieldBeginAsync(new TField("id", TType.I32, 1), cancellationToken);
            await oprot.WriteI32Async(Id, cancellationToken);
            await oprot.WriteFieldEndAsync(cancellationToken);
            await oprot.WriteFieldBeginAsync(new TField("text", TType.String, 2), cancellationToken);
            await oprot.WriteStringAsync(Text, cancellationToken);
            await oprot.WriteFieldEndAsync(cancellationToken);
            await oprot.WriteFieldStopAsync(cancellationToken);
            await oprot.WriteStructEndAsync(cancellationToken);
        }

        /// <summary>
        /// Reads until the stop field; an id other than 1 or 2 is skipped by its type, so extra
        /// fields don't derail the reader. A field not present keeps its earlier value.
        /// </summary>
        public async Task ReadAsync(TProtocol iprot, CancellationToken cancellationToken)
        {
            await iprot.ReadStructBeginAsync(cancellationToken);
            while (true)
            {
                TField field = await iprot.ReadFieldBeginAsync(cancellationToken);
                if (field.Type == TType.Stop)
                {
                    break;
                }
                if (field.ID == 1)
                {
                    Id = await iprot.ReadI32Async(cancellationToken);
                }
                else if (field.ID == 2)
                {
                    Text = await iprot.ReadStringAsync(cancellationToken);
                }
                else
                {
                    await TProtocolUtil.SkipAsync(iprot, field.Type, cancellationToken);
                }
                await iprot.ReadFieldEndAsync(cancellationToken);
            }
            await iprot.ReadStructEndAsync(cancellationToken);
        }
    }

    [Fact]
    public void AMessageBecomesCompactBytesAndReadsBack()
    {
        byte[] bytes = ThriftSerialize.Serialize(new Greeting { Id = 7, Text = "hi" });
        // Field 1 as i32 (zigzag 14), field 2 as binary of length 2, then stop.
        Assert.Equal(new byte[] { 0x15, 0x0E, 0x18, 0x02, (byte)'h', (byte)'i', 0x00 }, bytes);
        Greeting back = new Greeting();
        ThriftSerialize.DeSerialize(back, bytes);
        Assert.Equal(7, back.Id);
        Assert.Equal("hi", back.Text);

        Assert.Null(ThriftSerialize.Serialize(null));
        // Id 3 surviving DeSerialize with null bytes shows nothing was read into the object.
        Greeting untouched = new Greeting { Id = 3 };
        ThriftSerialize.DeSerialize(untouched, null);
        Assert.Equal(3, untouched.Id);
    }
}
