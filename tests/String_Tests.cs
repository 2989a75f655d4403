using System;
using System.IO;
using System.Reflection;
using System.Text;
using GalsaTix;
using T3GameClient;
using Xunit;

// Phrase strings as GalsaTix.StringManagerParser (an internal class, so reached by name) parses a
// phrase file and looks a phrase up in the current language (the default client setting, zh-CN).
public class String_Tests
{
    static object Parser(out Type type)
    {
        type = typeof(BellaZo.EntitySheet).Assembly.GetType("GalsaTix.StringManagerParser", true);
        return type.GetMethod("instance").Invoke(null, null);
    }

    static string Lookup(Type type, object parser, string key)
    {
        return (string)type.GetMethod("GetCClauseStr").Invoke(parser, new object[] { key });
    }

    [Fact]
    public void LooksUpPhrasesOfAStringsFile()
    {
        string text = File.ReadAllText(Path.Combine(TestSupport.DataDir("B"), "system.phrase"));

        Type type;
        object parser = Parser(out type);
        type.GetMethod("Clear").Invoke(parser, null);
        object[] args = { new StringBuilderEx(text), LangType.zhCN };
        type.GetMethod("parsePhraseDoc").Invoke(parser, args);

        Assert.Equal("Confirm", Lookup(type, parser, "SYSTEM_OK"));
        // Conditions and labels before the text are skipped, "//" inside a text is no comment, and
        // the first clause is the one returned.
        Assert.Equal("Load failed // retry", Lookup(type, parser, "SYSTEM_ERROR"));
        // A phrase the file does not hold comes back as its key.
        Assert.Equal("SYSTEM_MISSING", Lookup(type, parser, "SYSTEM_MISSING"));
    }

    // A phrase file whose last text opens a bracket it never closes, loaded as the update step
    // loads the system phrases: the phrases before it are still found.
    [Fact]
    public void PhrasesBeforeAnUnclosedBracketAreKept()
    {
        Type type;
        object parser = Parser(out type);
        type.GetMethod("Clear").Invoke(parser, null);
        string text = "SYSTEM_OK ()\n{\n\tok [&OK&Confirm]\n}\n\nSYSTEM_ERROR ()\n{\n\terr [&ERR&Load failed\n";
        ScriptsLoader.LoadSystemLangPhraseFile(Encoding.UTF8.GetBytes(text));

        Assert.Equal("Confirm", Lookup(type, parser, "SYSTEM_OK"));
    }

    // The sheet language file read by the loader the start registers for it (Init, as
    // T3MemoryManager.Init calls it, hands it to ConfigLoaderManager, whose LoadAllLangConfig calls
    // it with the file): a sheet's "^" key then reads its entry, and a key it lacks stays the key.
    [Fact]
    public void SheetKeysReadTheSheetLanguageFile()
    {
        Type type;
        object parser = Parser(out type);
        type.GetMethod("Init").Invoke(parser, null);
        ConfigLoaderManager loaders = Singleton<ConfigLoaderManager>.GetInstance();
        ConfigLoaderManager.LoadLangDelegate[] langLoaders = (ConfigLoaderManager.LoadLangDelegate[])typeof(ConfigLoaderManager)
            .GetField("mLoadLangList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loaders);
        langLoaders[(int)Common.ELangConfigID.eLCSheetLang](Encoding.UTF8.GetBytes(
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>\n  <text id=\"iron_sword\" value=\"Iron Sword\" />\n</root>\n"));

        Assert.Equal("Iron Sword", BellaZo.SheetSerialCommon.KeyToValue("^iron_sword"));
        Assert.Equal("oak_bow", BellaZo.SheetSerialCommon.KeyToValue("^oak_bow"));
        Assert.Equal("iron_sword", BellaZo.SheetSerialCommon.KeyToValue("iron_sword"));
    }
}
