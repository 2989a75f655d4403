using System;
using System.IO;
using BellaZo;
using Common;
using Xunit;

// Sheets as the game loads them: the sheet file held by SheetByteContainer, each record read
// through ZenraLix.MemStream into its BellaZo sheet.
public class Sheet_Tests
{
    // Offsets of the two records in tests/data/B/callpet_list.sheet (see the index of a sheet file).
    const int FirstRecord = 0;
    const int SecondRecord = 231;

    static byte[] SheetFile()
    {
        return File.ReadAllBytes(Path.Combine(TestSupport.DataDir("B"), "callpet_list.sheet"));
    }

    [Fact]
    public void LoadsSheetRecordsByOffsetAndFindsTheirRows()
    {
        SheetByteContainer container = new SheetByteContainer();
        Assert.True(container.LoadSheetBytes(SheetFile()));

        // The later record first, then back to the first one: the stream moves either way.
        CallPetListSheet second = container.GetEntitySheet(SecondRecord, EntitySheet.ESheetType.eST_CallPetList) as CallPetListSheet;
        CallPetListSheet first = container.GetEntitySheet(FirstRecord, EntitySheet.ESheetType.eST_CallPetList) as CallPetListSheet;

        Assert.NotNull(second);
        Assert.Equal(2u, second.sheetID.ID);
        Assert.Equal("callpet_b.callpetlist", second.sheetID.Name);
        Assert.Equal(70, second.GetConsumeCallPrice(TCallType.CALL_TYPE1));

        Assert.NotNull(first);
        Assert.True(first.IsLoaded);
        Assert.Equal("callpet_a.callpetlist", first.sheetID.Name);
        Assert.Equal(3, first.GetFreeCallMaxTime(TCallType.CALL_TYPE1));
        Assert.Equal(50, first.GetConsumeCallPrice(TCallType.CALL_TYPE1));
        Assert.Equal("Gold", first.GetConsumeCallMoneyType(TCallType.CALL_TYPE1));
        Assert.Equal(new[] { "Wolf", "Tiger" }, first.GetShowTable(TCallType.CALL_TYPE1));
        // The second row's type is CALL_MAX, outside the valid call types: never found.
        Assert.Equal(0, first.GetConsumeCallPrice(TCallType.CALL_MAX));
    }

    [Fact]
    public void CutRecordStopsAtTheEndOfTheData()
    {
        byte[] file = SheetFile();
        // Cut after the first row's length: the row does not fit, so it is skipped, and the next
        // read goes past the data.
        byte[] cut = new byte[45];
        Array.Copy(file, cut, cut.Length);
        SheetByteContainer container = new SheetByteContainer();
        container.LoadSheetBytes(cut);

        // Reading past the data throws inside the sheet; the container logs it and drops the
        // unfinished sheet.
        CallPetListSheet sheet = container.GetEntitySheet(FirstRecord, EntitySheet.ESheetType.eST_CallPetList) as CallPetListSheet;
        Assert.Null(sheet);
    }

    [Fact]
    public void RowWrittenToMemStreamReadsBackThroughTheSheet()
    {
        ZenraLix.MemStream w = new ZenraLix.MemStream(false);
        int rows = 1;
        w.Serial(ref rows);
        ZenraLix.MemStream row = new ZenraLix.MemStream(false);
        uint callType = (uint)TCallType.CALL_TYPE1;
        string desc = "Ein Ruf", money = "Jade", table = "T";
        int free = 4, cd = 30, price = 12, shows = 0;
        row.Serial(ref callType);
        row.SerialUnicodeString(ref desc);
        row.Serial(ref free);
        row.Serial(ref cd);
        row.SerialUnicodeString(ref money);
        row.Serial(ref price);
        row.SerialUnicodeString(ref table);
        row.Serial(ref shows);
        // A row goes in as its length and its bytes (after the 4-byte header of the row stream).
        byte[] rowBytes = new byte[row.Length()];
        Array.Copy(row.Buffer(), 4, rowBytes, 0, rowBytes.Length);
        w.SerialArray(ref rowBytes);

        ZenraLix.MemStream r = new ZenraLix.MemStream(w.Buffer(), 4 + w.Length(), false);
        CallPetListSheet sheet = new CallPetListSheet();
        Assert.True(sheet.Serial(ref r));

        Assert.Equal(12, sheet.GetConsumeCallPrice(TCallType.CALL_TYPE1));
        Assert.Equal("Jade", sheet.GetConsumeCallMoneyType(TCallType.CALL_TYPE1));
        Assert.Equal("Ein Ruf", sheet.GetDescription(TCallType.CALL_TYPE1));
        Assert.Equal(r.Length(), r.GetPos());
    }
}
