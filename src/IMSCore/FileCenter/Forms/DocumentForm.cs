/*
 * A new document from a file: the customer it belongs to and a description. The file's bytes are
 * read when the form is made (the caller deletes the file); Save stores them in a documents row.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace IMSCore.FileCenter.Forms
{
    public class DocumentForm : CustomControls.FMCForm
    {
        private readonly string _fileName;
        private readonly byte[] _data;
        private readonly ComboBox _customerComboBox = new ComboBox { Name = "customerComboBox", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "UID" };
        private readonly TextBox _descriptionTextBox = new TextBox { Name = "descriptionTextBox" };

        public DocumentForm(string file)
        {
            _fileName = Path.GetFileName(file);
            _data = File.ReadAllBytes(file);
            Text = "Document - " + _fileName;
            _customerComboBox.DataSource = Proxies.ProxyManager.ThinDataServiceProxy.GetNamedRecords("customers");
            _descriptionTextBox.Text = Path.GetFileNameWithoutExtension(file);
            BuildForm(Save, new Label { Text = "Customer" }, _customerComboBox, new Label { Text = "Description" }, _descriptionTextBox);
        }

        private void Save(object sender, EventArgs e)
        {
            if (!(_customerComboBox.SelectedValue is Guid customerUID))
            {
                MessageBox.Show("Choose the customer of the document.", Text);
                return;
            }
            SavedValue = Proxies.ProxyManager.ThickDataServiceProxy.AddDocument(customerUID, _descriptionTextBox.Text, _fileName, _data);
            Close();
        }
    }
}
