namespace GALDALIA.BaseContext.Concrete
{
    /// <summary>
    /// One database entry of DA.xml.
    /// </summary>
    public class DA
    {
        public string Server { get; set; }

        public string DataBase { get; set; }

        public string Uid { get; set; }

        public string Pwd { get; set; }

        /// <summary>
        /// Further connection-string options in "key=value;" form.
        /// </summary>
        public string Others { get; set; }
    }
}
