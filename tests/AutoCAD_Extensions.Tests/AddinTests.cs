using AutoCAD.Extensions.UI.Runtime;
using AutoCAD.Extensions.UI.Utilities;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Globalization;
using System.IO;
using Xunit;

//the tests share the console and the working database of the AutoCAD stand-in
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoCAD.Extensions.Tests
{
   public class TestAddin : AutoCADAddin
   {
      public TestAddin() : base(typeof(TestAddin))
      {
      }
   }

   public class AddinTests
   {
      [Fact]
      public void AddinName_IsTheBundleNameWithoutPrefixesAndYear()
      {
         var addin = new TestAddin();

         // The expected name keeps only the middle word: "CK Extension Tests 2025.bundle" gives
         // "Tests".
         Assert.Equal("CK Extension Tests 2025.bundle", addin.BundleDirectory.Name);
         Assert.Equal("Tests", addin.AddinName);
      }

      /// <summary>
      /// Under fr-FR the French file wins over the invariant one, the invariant one is used when
      /// alone, and with no files at all the German name is still expected.
      /// </summary>
      [Theory]
      [InlineData("Tests_fr.pdf", "Tests_fr.pdf", "Tests.pdf")]
      [InlineData("Tests.pdf", "Tests.pdf")]
      [InlineData("Tests_de.pdf")]
      public void HelpFile_IsTheCultureFileElseTheInvariantFileElseTheGermanOne(string expected, params string[] files)
      {
         // Clears the help folder first, so files left by an earlier case cannot change which file
         // is picked.
         var helpDir = Directory.CreateDirectory(Path.Combine(new TestAddin().BundleDirectory.FullName, "Contents", "Help"));
         foreach (var file in helpDir.GetFiles())
            file.Delete();
         foreach (var file in files)
            File.WriteAllText(Path.Combine(helpDir.FullName, file), "");
         CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");

         Assert.Equal(Path.Combine(helpDir.FullName, expected), new TestAddin().HelpFile.FullName);
      }

      [Fact]
      public void WriteMessage_WritesTheAppNameAndMessageToTheCommandLine()
      {
         var output = new StringWriter();
         Console.SetOut(output);

         new TestAddin().WriteMessage("Done.");

         // The message is expected with the prefix "AutoCAD_Extensions.Tests: " and a trailing
         // "\n".
         Assert.Equal("AutoCAD_Extensions.Tests: Done.\n", output.ToString());
      }

      [Fact]
      public void GetAddinCopyright_IsTheAssemblysCopyrightOrEmpty()
      {
         Assert.Equal("Copyright © AutoCAD_Extensions", AddinAssemblyInformation.GetAddinCopyright(typeof(TestAddin).Assembly));
         Assert.Equal("", AddinAssemblyInformation.GetAddinCopyright(typeof(Database).Assembly));
      }

      [Fact]
      public void RibbonCommandHandler_ExecutesAndTellsWhenItsAnswerChanges()
      {
         var executed = 0;
         var changes = 0;
         // The predicate answers true only for a boxed true, so CanExecute(true),
         // CanExecute(true), CanExecute(false) gives the answers true, true, false.
         var handler = new RibbonCommandHandler(() => executed++, p => p is true);
         handler.CanExecuteChanged += (s, e) => changes++;

         Assert.True(handler.CanExecute(true));
         Assert.True(handler.CanExecute(true));
         Assert.False(handler.CanExecute(false));
         handler.Execute(null!);

         // Two changes for three answers means the repeated true raises nothing. Execute still
         // runs once, although the last answer was false.
         Assert.Equal(2, changes);
         Assert.Equal(1, executed);
      }
   }
}
