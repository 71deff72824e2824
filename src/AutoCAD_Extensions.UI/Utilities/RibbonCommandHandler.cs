using System;
using System.Windows.Input;

namespace AutoCAD.Extensions.UI.Runtime
{
   /// <summary>
   /// The Ribbon Command Handler (Class).
   /// This is to control the buttons etc in the ribbon
   /// </summary>
   public class RibbonCommandHandler : ICommand
   {
      /// <summary>
      /// The result of the last check whether the command could execute.
      /// </summary>
      private bool couldExecute;

      /// <summary>
      /// Handles the method to be executed when the command is submitted
      /// </summary>
      private Action MethodToExecute;

      /// <summary>
      /// Determines whether the command can execute.
      /// </summary>
      private Func<object, bool>? MethodCanExecute;

      /// <summary>
      /// The Can Execute Changed
      /// </summary>
      public event EventHandler? CanExecuteChanged;

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonCommandHandler"/> class.
      /// </summary>
      /// <param name="methodToExecute">
      /// The method to execute.
      /// </param>
      /// <param name="methodCanExecute">
      /// The method can execute.
      /// </param>
      public RibbonCommandHandler(Action methodToExecute, Func<object, bool> methodCanExecute)
      {
         MethodToExecute = methodToExecute;
         MethodCanExecute = methodCanExecute;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="RibbonCommandHandler"/> class.
      /// </summary>
      /// <param name="methodToExecute">
      /// The method to execute.
      /// </param>
      public RibbonCommandHandler(Action methodToExecute)
      {
         MethodToExecute = methodToExecute;
      }

      /// <summary>
      /// Determines whether the current instance could execute on the specified parameter.
      /// This will cause ribbon items to be disabled/enabled as needed
      /// </summary>
      /// <param name="parameter">
      /// The parameter.
      /// </param>
      /// <returns>
      /// <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
      /// </returns>
      public bool CanExecute(object parameter)
      {
         // Without a predicate the command is always executable.
         var can = MethodCanExecute != null ? MethodCanExecute(parameter) : true;
         // The event fires only when the result differs from the previous check, so listeners
         // re-query only on a change. couldExecute starts false, so the first true result raises
         // it. The re-query that follows returns the same value and raises nothing, which ends the
         // cycle.
         if(can != couldExecute)
         {
            couldExecute = can;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
         }

         return can;
      }

      public void Execute(object parameter)
      {
         // The parameter is ignored; the action takes no arguments.
         MethodToExecute();
      }
   }
}
