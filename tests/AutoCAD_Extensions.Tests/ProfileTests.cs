using AutoCAD.Extensions.UI.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System;
using System.IO;
using Xunit;

namespace AutoCAD.Extensions.Tests
{
   public class ProfileTests
   {
      [Fact]
      public void Current_IsTheProfileOfTheCPROFILEVariable()
      {
         var profile = Profile.Current;

         Assert.Equal("<<Unnamed Profile>>", profile.Name);
         // The unnamed profile has no underscore part, so its country is empty.
         Assert.Equal("", profile.Country);
      }

      [Fact]
      public void Profile_ReadsCountryFromNameAndKeepsDataInTheAllUsersFolder()
      {
         // A fresh folder under the temp path means the Exists check can only pass if the profile
         // creates Data itself.
         var allUsers = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
         Environment.SetEnvironmentVariable("ACAD_ALLUSERSFOLDER", allUsers);

         var profile = new Profile(Application.UserConfigurationManager.OpenGlobalSection(), "C3D_Germany");

         // "C3D_Germany" gives "Germany", the part after the underscore.
         Assert.Equal("Germany", profile.Country);
         Assert.Equal(Path.Combine(allUsers, "Data"), profile.DataDir.FullName);
         Assert.True(profile.DataDir.Exists);
      }
   }
}
