namespace Assets.Script
{
    /// <summary >
    /// 联系人类
    /// </summary >
    public class Contact {
        /// <summary >
        /// 姓名
        /// </summary >
        private string name;
        /// <summary >
        /// 电话
        /// </summary >
        private string phone;
        /// <summary >
        /// 获取姓名
        /// </summary >
        /// <returns > 姓名 </returns >
        public string getName() {
            return name;
        }

        /// <summary >
        /// 获取电话
        /// </summary >
        /// <returns > 电话 </returns >
        public string getPhone() {
            return phone;
        }

        /// <summary >
        /// 设置姓名
        /// </summary >
        /// <param name ="name"> 姓名 </param >
        public void setName(string name) {
            this.name = name;
        }

        /// <summary >
        /// 设置电话
        /// </summary >
        /// <param name ="phone"> 电话 </param >
        public void setPhone(string phone) {
            this.phone = phone;
        }

        /// <summary>
        /// Joins the two fields with "=", so name "Li" and phone "123" give "Li=123"; a null field
        /// adds nothing to the text.
        /// </summary>
        public override string ToString() {
            return this.name + "=" + this.phone;
        }
    }

}
