using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using ZenraLix;
using ZentaRix;

// The network layer: BitMemStream as the actions and impulses use it, and a protobuf
// message sent the way NetManager sends it, over the connection NetManager runs on.
public class Protocol_Tests
{
    // NetManager.SYSTEM_ACTION_CODE and SYSTEM_PROTO_CODE: the first byte of every message.
    const byte SYSTEM_ACTION_CODE = 6;
    const byte SYSTEM_PROTO_CODE = 3;

    [Fact]
    public void ImpulseInGenericActionReadsBackEqual()
    {
        // An impulse as the message handlers build it in MsgClient.mOutMsg ...
        BitMemStream impulse = new BitMemStream(false);
        uint msgId = 0x1234;
        string text = "组队 team";
        bool flag = true;
        int amount = -70000;
        ulong itemId = 0x0102030405060708UL;
        impulse.Serial(ref msgId);
        impulse.Serial(ref text);
        impulse.Serial(ref flag);
        impulse.Serial(ref amount);
        impulse.SerialUInt64(ref itemId);

        // ... sent as NetManager.SendActionGeneric and SendAction do ...
        ActionGeneric ag = new ActionGeneric();
        ag.Set(impulse);
        BitMemStream wire = new BitMemStream(false);
        byte code = SYSTEM_ACTION_CODE;
        wire.Serial(ref code);
        ActionFactory.Pack(ag, ref wire);

        // ... and received as Connection and NetManager.DecodeActions read it.
        BitMemStream inbox = new BitMemStream(true);
        inbox.LoadBytes(wire.Buffer(), 4, (int)wire.Length());
        byte inCode = 0;
        inbox.Serial(ref inCode);
        Assert.Equal(SYSTEM_ACTION_CODE, inCode);
        ZenraLix.Action action = ActionFactory.Unpack(ref inbox);
        Assert.Equal(ZenraLix.Action.ACTION_GENERIC_CODE, action.Code);
        BitMemStream tm = ((ActionGeneric)action).Get();

        uint msgId2 = 0;
        string text2 = null;
        bool flag2 = false;
        int amount2 = 0;
        ulong itemId2 = 0;
        tm.Serial(ref msgId2);
        tm.Serial(ref text2);
        tm.Serial(ref flag2);
        tm.Serial(ref amount2);
        tm.SerialUInt64(ref itemId2);
        Assert.Equal(msgId, msgId2);
        Assert.Equal(text, text2);
        Assert.Equal(flag, flag2);
        Assert.Equal(amount, amount2);
        Assert.Equal(itemId, itemId2);
    }

    [Fact]
    public void ProtoMessageSentAsNetManagerDoesComesBackThroughTheConnection()
    {
        // An IPv6 host, reached in its family.
        TcpListener listener = new TcpListener(IPAddress.IPv6Loopback, 0);
        listener.Start();
        Connection conn = new Connection();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.True(conn.BeginConnectServer("::1", port, AddressFamily.InterNetworkV6, true));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                // NetManager.SendProtoMessage: the code byte, then GameplayMessage.SerialTo.
                PBMsgClientInBlockReport report = new PBMsgClientInBlockReport();
                report.map_id = 12;
                report.x = 150000;
                report.y = -42;
                report.z = 7;
                GameplayMessage gameMsg = new GameplayMessage();
                gameMsg.Build(EDalrotecMessageId.MSG_ClientInBlock_Report, report);
                BitMemStream outmsg = conn.GetSendMsg();
                byte code = SYSTEM_PROTO_CODE;
                outmsg.Serial(ref code);
                gameMsg.SerialTo(ref outmsg);
                Assert.True(conn.SendSockMsg(outmsg));

                // The peer gets one frame: a big-endian length, then that many bytes; it sends the
                // frame back.
                NetworkStream ns = peer.GetStream();
                byte[] head = TestSupport.ReadExactly(ns, 4);
                int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0));
                Assert.Equal((int)outmsg.Length(), length);
                byte[] body = TestSupport.ReadExactly(ns, length);
                ns.Write(head, 0, 4);
                ns.Write(body, 0, body.Length);

                BitMemStream msgin = null;
                DateTime until = DateTime.UtcNow.AddSeconds(10);
                while (!conn.GetOneMessage(out msgin) && DateTime.UtcNow < until)
                {
                    Thread.Sleep(10);
                }
                Assert.NotNull(msgin);

                byte inCode = 0;
                uint id = 0;
                uint seq = 0;
                msgin.Serial(ref inCode);
                msgin.Serial(ref id);
                msgin.Serial(ref seq);
                PBMsgClientInBlockReport back = msgin.ReadPB<PBMsgClientInBlockReport>();
                Assert.Equal(SYSTEM_PROTO_CODE, inCode);
                Assert.Equal((uint)EDalrotecMessageId.MSG_ClientInBlock_Report, id);
                Assert.Equal(1u, seq);
                Assert.NotNull(back);
                Assert.Equal(12, back.map_id);
                Assert.Equal(150000, back.x);
                Assert.Equal(-42, back.y);
                Assert.Equal(7, back.z);
            }
        }
        finally
        {
            conn.DisconnectServer(0);
            listener.Stop();
        }
    }

    [Fact]
    public void CutPayloadGivesNullMessageAndOverreadThrows()
    {
        BitMemStream outmsg = new BitMemStream(false);
        PBMsgClientInBlockReport report = new PBMsgClientInBlockReport();
        report.map_id = 300;
        outmsg.WirtePB(report);

        // The size says more bytes than are there: ReadPB gives null, as the handlers expect.
        BitMemStream cut = new BitMemStream(true);
        cut.LoadBytes(outmsg.Buffer(), 4, (int)outmsg.Length() - 1);
        Assert.Null(cut.ReadPB<PBMsgClientInBlockReport>());

        // A field past the end of the data throws and leaves the value alone.
        BitMemStream three = new BitMemStream(new byte[] { 1, 2, 3 }, 3);
        uint value = 99;
        Assert.Throws<EndOfStreamException>(() => three.Serial(ref value));
        Assert.Equal(99u, value);
    }

    [Fact]
    public void VisualPropertyRecordDecodesIntoChanges()
    {
        // One record of the VP tree as NetManager.DecodeVPTree hands it on: slot 5, new
        // association bits, a time 3 ticks back, a position indoors, then the main visual.
        BitMemStream w = new BitMemStream(false);
        byte slot = 5;
        uint association = 1;
        bool thereIsATime = true;
        uint relTime = 3;
        bool yes = true;
        bool no = false;
        w.Serial(ref slot);
        w.Serial(ref association, 2);
        w.Serial(ref thereIsATime);
        w.Serial(ref relTime, 4);
        w.Serial(ref yes);
        ActionPosition pos = new ActionPosition();
        pos.Position16[0] = 100;
        pos.Position16[1] = 200;
        pos.Position16[2] = 1;
        pos.Interior = true;
        pos.Pack(ref w);
        w.Serial(ref yes);
        w.Serial(ref yes);
        ulong mainVisual = 0x0102030405UL;
        w.Serial(ref mainVisual, 64);
        w.Serial(ref no);
        w.Invert();

        DecodeProperties decoder = new DecodeProperties();
        decoder._CurrentServerTick = 1000;
        decoder.DecodeVisualProperties(ref w);

        Change[] changes = decoder._Changes.ToArray();
        Assert.Equal(2, changes.Length);
        Assert.Equal(5, changes[0].ShortId);
        Assert.Equal(0, changes[0].Property);
        Assert.Equal(997u, changes[0].GameCycle);
        Assert.True(changes[0].PositionInfo.IsInterior);
        Assert.Equal(5, changes[1].ShortId);
        Assert.Equal(3, changes[1].Property);
        Assert.Equal(997u, changes[1].GameCycle);
        // The whole record was read: only the padding of the last byte is left.
        Assert.True(w.Length() * 8 - w.GetPosInBit() < 8);
    }

    [Fact]
    public void RecordWhosePositionIsAtXZeroStillDecodesItsMainVisual()
    {
        // One record (slot 6) whose position decodes to X 0 (the reference's), then its main
        // visual: the position is not taken, but the rest of the record is read.
        BitMemStream w = new BitMemStream(false);
        byte slot = 6;
        uint association = 1;
        bool yes = true;
        bool no = false;
        w.Serial(ref slot);
        w.Serial(ref association, 2);
        w.Serial(ref no);
        w.Serial(ref yes);
        ActionPosition pos = new ActionPosition();
        pos.Position16[0] = 0;
        pos.Position16[1] = 200;
        pos.Position16[2] = 1;
        pos.Pack(ref w);
        w.Serial(ref yes);
        w.Serial(ref yes);
        ulong mainVisual = 0x0102030405UL;
        w.Serial(ref mainVisual, 64);
        w.Serial(ref no);
        w.Invert();

        DecodeProperties decoder = new DecodeProperties();
        decoder._CurrentServerTick = 1000;
        decoder.DecodeVisualProperties(ref w);

        Change[] changes = decoder._Changes.ToArray();
        Assert.Single(changes);
        Assert.Equal(6, changes[0].ShortId);
        Assert.Equal(3, changes[0].Property);
        Assert.True(w.Length() * 8 - w.GetPosInBit() < 8);
    }
}
