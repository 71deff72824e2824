using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace AutoCAD.Extensions.DatabaseServices
{
   /// <summary>
   /// Runs code in a transaction.
   /// </summary>
   public static class TransactionHelper
   {
      /// <summary>
      /// Runs the action in a transaction of the working database and commits it.
      /// </summary>
      /// <param name="action">The action, given the transaction.</param>
      public static void Wrap(Action<Transaction> action)
      {
         using (var ta = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
         {
            action(ta);
            ta.Commit();
         }
      }
   }
}
