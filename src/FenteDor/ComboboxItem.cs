namespace FenteDor
{
    /// <summary>
    /// Элемент выпадающего списка: текст и значение.
    /// </summary>
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }

        public int ToInt()
        {
            return System.Convert.ToInt32(Value);
        }
    }
}
