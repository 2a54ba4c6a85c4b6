using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EmailClient.DomainModel.Component
{
   /// <summary>
   /// Base of the observable model: a setter that stores a different value raises PropertyChanged
   /// with the property's name, and one that stores an equal value raises nothing.
   /// </summary>
   public abstract class ObservableObject : INotifyPropertyChanged
   {
      public event PropertyChangedEventHandler PropertyChanged;

      protected void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
      {
         if (EqualityComparer<T>.Default.Equals(field, value))
            return;
         field = value;
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
   }
}
