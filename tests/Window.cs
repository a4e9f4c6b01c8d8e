using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FenteDor;
using FenteDor.User;
using TerminalFAUtility.Cashe;

namespace TerminalFAUtility.Tests
{
    /// <summary>
    /// Drives MainForm as a person does: double-click a command in the tree, fill the generated
    /// panel, press the button, read the result box.
    /// </summary>
    sealed class Window : IDisposable
    {
        public readonly MainForm Form = new MainForm();

        public Window(UserType user = UserType.USER)
        {
            RegistrationCache.Clear();
            // The role is set here instead of through the role dialog that Shown opens.
            Form.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "MainForm_Shown");
            Form.Show();
            Ui.SetStatic(typeof(MainForm), "currentUser", user);
            Ui.Call(Form, "DrawTree");
        }

        public TreeView Tree => Ui.Get<TreeView>(Form, "CmdTreeView");

        public string Result => Ui.Get<RichTextBox>(Form, "ResultTextBox").Text;

        public string Protocol => Ui.Get<RichTextBox>(Form, "ProtocolTextBox").Text;

        List<ControlItem> Items => Ui.Get<List<ControlItem>>(Form, "paramsControl");

        /// <summary>The input controls of the panel, labels left out, in their order.</summary>
        public List<Control> Inputs => Items.Where(c => c.Control != null && !(c.Control is Label)).Select(c => c.Control).ToList();

        public T Tlv<T>(int tag) where T : Control => (T)Items.Last(c => c.TLVCode == tag).Control;

        public void Open(int id)
        {
            var node = Tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).First(n => (int)n.Tag == id);
            Ui.Call(Form, "CmdTreeView_NodeMouseDoubleClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
        }

        public string Exec()
        {
            Ui.Click(Form, "ExecButton_Click");
            return Result;
        }

        public string Run(int id)
        {
            Open(id);
            return Exec();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
