using System;
using System.Windows;
using System.Windows.Data;

namespace IXNEREN.Share
{
    /// <summary>
    /// Синоним VM_DependencyObject = DependencyObject + дополнения
    /// </summary>
    public class VM_DependencyObject : DependencyObject
    {
        /// <summary>
        /// Биндинг для создания связи между объектами. Держим в памяти модели Binding → Source → DependencyProperty-Я
        /// Почему *Dispatcher.BeginInvoke()* → Причина в ошибке "System.InvalidOperationException: 
        /// «The calling thread cannot access this object because a different thread owns it.»
        /// </summary>
        /// <param name="source">Source object для создания связи.</param>
        /// <param name="path">Название созданной привязки. var path = "who::myBinding::Freq" ; </param>
        /// <param name="dp">Регистрация в качестве Dependency для пропертей после изменений. var dp = MyItem.DpMyProp; </param>
        public void SetBinding(object source, string path, DependencyProperty dp)
        {
            // The source is updated on every change, not on lost focus, so ranges update while the
            // user types.
            Binding bind = new Binding(path);
            bind.Source = source;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The binding is applied on the object's dispatcher thread, because calling it from
            // another thread throws InvalidOperationException. It therefore takes effect later,
            // not before this method returns.
            Dispatcher
                .BeginInvoke(
                new Action(() => BindingOperations.SetBinding(this, dp, bind)));
        }
    }
}
