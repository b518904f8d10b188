// CollapsePanel's client script (embedded in the assembly): shows or hides the panel's block and
// swaps its button between the collapse and expand images.
function CollapsePanel_Click(buttonId, blockId)
{
	var button = document.getElementById(buttonId);
	var block = document.getElementById(blockId);
	var collapse = block.style.display != 'none';
	block.style.display = collapse ? 'none' : '';
	button.src = collapse ? '/Orion/images/Button.Expand.gif' : '/Orion/images/Button.Collapse.gif';
	button.alt = collapse ? 'Expand' : 'Collapse';
}
